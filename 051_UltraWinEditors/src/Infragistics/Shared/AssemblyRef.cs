namespace Infragistics.Shared
{
	/// <summary>The names of the design assemblies the editors' design-time attributes name.</summary>
	internal static class AssemblyRef
	{
		/// <summary>The assembly of the visual designers (type editors such as the key code editor).</summary>
		public const string VisualDesigner = "Infragistics.Win.v26.1.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	}
}
