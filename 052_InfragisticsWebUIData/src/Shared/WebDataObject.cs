using System;

namespace Infragistics.WebUI.Shared
{
	/// <summary>A data object that keeps the key of the data row it was bound from.</summary>
	public class WebDataObject
	{
		private object dataKey;

		/// <summary>The key of the bound row.</summary>
		public object DataKey
		{
			get { return dataKey; }
			set { dataKey = value; }
		}

		/// <summary>The key of the bound row, as the bindings name it.</summary>
		public object Key
		{
			get { return dataKey; }
		}
	}

	/// <summary>The XML namespace the designer's IntelliSense uses for a control's markup.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		private readonly string targetNamespace;

		public IntellisenseTargetNamespaceAttribute(string targetNamespace)
		{
			this.targetNamespace = targetNamespace;
		}

		public string TargetNamespace { get { return targetNamespace; } }
	}
}
