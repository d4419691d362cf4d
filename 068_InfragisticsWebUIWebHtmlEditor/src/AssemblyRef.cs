/*
 * Collects this assembly's file name, resource base name and the full names of two design
 * assemblies as string constants.
 */
using System;

namespace Infragistics.WebUI.WebHtmlEditor
{
	internal class AssemblyRef
	{
		/// <summary>
		/// The two design names below repeat this version and public key token literally, so a
		/// version change must update each string.
		/// </summary>
		private const string AssemblyVersionString = "Version=7.1.20071.1055, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		public const string AssemblyFileName = "Infragistics.WebUI.WebHtmlEditor.v7.1";
		public const string BaseResourceName = "Infragistics.WebUI.WebHtmlEditor.Strings";
		public const string WebHtmlDesigner = "Infragistics.WebUI.WebHtmlEditor.v7.1.Design, Version=7.1.20071.1055, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		public const string Design = "Infragistics.WebUI.Design.v7.1, Version=7.1.20071.1055, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	}
}
