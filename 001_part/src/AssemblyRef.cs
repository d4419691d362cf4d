/// <summary>
/// Holds compile-time string constants naming the resource base, the assembly prefix, the full and
/// binder assembly names, the product, the description, the build configuration and a design
/// assembly's full identity; being const, their values are compiled into every referencing call
/// site.
/// </summary>
internal class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.Win.UltraWinGanttView.strings";
    internal const string AssemblyPrefix = "Infragistics4";
    public const string Design = "Infragistics4.Win.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    internal const string BinderAssemblyName = "Infragistics4.Win.UltraWinGanttView.v18.2";
    internal const string AssemblyName = "Infragistics4.Win.UltraWinGanttView.v18.2";
    internal const string AssemblyProduct = "Infragistics4.Win.UltraWinGanttView";
    internal const string AssemblyDescriptionBase = "Infragistics UltraGanttView Control class library";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";
}
