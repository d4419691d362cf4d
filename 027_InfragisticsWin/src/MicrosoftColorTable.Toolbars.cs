namespace Infragistics.Win
{
    // The base of the Office color tables, as the toolbars manager's designer interface names it
    // (IUltraToolbarsManagerDesignerInfo.MSColors).
    public abstract partial class MicrosoftColorTable
    {
    }
}
