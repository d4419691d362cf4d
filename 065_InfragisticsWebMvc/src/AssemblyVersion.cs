#region Using directives
using System;
using System.Reflection;
#endregion // Using directives

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// These constants are kept in step: MajorMinor matches the second and third parts of Version,
	/// and Revision matches its last part.
	/// </summary>
	public class AssemblyVersion
	{
		// Do not include '-CTP' etc; "5.11.2.1077"
		public const string Version = "5.21.2.10";

		// "2.11.2"
		public const string SatelliteContractVersion = "21.2.0.0";

        // Do not include the major version number; "11.2"
		public const string MajorMinor = "21.2";

		// "11"
		public const string CLR = "5"; 

			#region Unsupported-CS4

		// "2010"
		public const string EndCopyrightYear = "2021";

		// Do not include the build number before search/replace utility; "1077"
		public const string Revision = "10";

		#endregion // Unsupported-CS4

		// PublicKey - IMPORTANT: When generating  a new key pair keep the order of the sequential writes to the stream
		// from the strong name concatenation.  Concatenate changes.data | System.Byte[] Infragistics.Strong.PublicKey() | Version.CLR
		internal const string PublicKey = "002400000480000094000000060200000024000052534131000400000100010001afa6285b0af5cdd03aa2b6fdaf33fc4759cf9cd9bcf8b778ae60b9fcf71fc8126b78dbf930519614013b7999297907dd9c00bcc487a14f4c6733fe9adb96c053f005d7148f1666fcb882a0f9ba4307c85694b3322889dab357ad5cefd72ccc45e1b6973bdd2f15b2a300077b8d9de30739200887c5407c8a68c90345cbc4f1";
	}
}
