/*
 * Each layer value is a separate bit, so values can be combined bitwise.
 */
namespace Infragistics.Controls.Charts
{
    internal enum SparkLayerType
    {
        SparkLayer      = 0x01,
        MarkerLayer     = 0x02,
        ToolTipLayer    = 0x04
        , RangeLayer    = 0x08
        , TrendLayer    = 0x10
    }
}
