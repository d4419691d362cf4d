/*
 * Two internal roles; PerformAction is zero, so it is the default.
 */
namespace Infragistics.Win.Ink
{
    internal enum CommandButtonRole
    {
        PerformAction,
        SimulateKey,
    }
}
