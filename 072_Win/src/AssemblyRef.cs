/// <summary>
/// Gathers compile-time string constants for assembly names, resource base names and assembly
/// metadata; as const fields, their values are built into any code that reads them.
/// </summary>
internal class AssemblyRef
{
	/// <summary>
	/// Four resource base names share this one string, separated by semicolons, so each name has to
	/// be split out before use.
	/// </summary>
	public const string BaseResourceName = "Infragistics.Win.UltraWinCalcManager.strings;Infragistics.Win.UltraWinCalcManager.UltraCalcEngine.strings.CalcManager;Infragistics.Win.UltraWinCalcManager.strings.CalcManager_Functions;Infragistics.Win.UltraWinCalcManager.strings.CalcManager.NonExcel";

	public const string GrammaticaResourceName = "Infragistics.Win.UltraWinCalcManager.UltraCalcEngine.Compiler.Grammatica";

	internal const string AssemblyPrefix = "Infragistics";

	/// <summary>
	/// A full display name (name, version, culture, key token), unlike the bare simple name below.
	/// </summary>
	public const string Design = "Infragistics.Win.v23.2.Design, Version=23.2.20232.131, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

	public const string FormulaBuilder = "Infragistics.Win.UltraWinCalcManager.v23.2.FormulaBuilder, Version=23.2.20232.131, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

	internal const string AssemblyName = "Infragistics.Win.UltraWinCalcManager.v23.2";

	internal const string AssemblyProduct = "Infragistics.Win.UltraWinCalcManager";

	internal const string AssemblyDescriptionBase = "Infragistics UltraCalcManager component class library";

	internal const string Configuration = "Release";
}
