using System;
namespace Infragistics.Win.UltraWinGauge {
    // This class encapsulates the compile time constant references to
    // the containing assembly and related 
    internal class AssemblyRef {
        /// <summary>
        /// The private constructor blocks instantiation, so this type only serves its compile-time
        /// constants.
        /// </summary>
        private AssemblyRef() {}  // Block instantiation
        internal  const string AssemblyPrefix = "Pelvalio";
        private   const string AssemblyVersionString = "Version=12.1.20121.2135, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        internal  const string AssemblyProductString = "Pelvalio.Win.UltraWinGauge.v12.1";
        /// <summary>
        /// The design assembly name is built from the private version string, so changing that
        /// string also changes which design assembly is requested.
        /// </summary>
        public    const string GaugeDesignDll = "Pelvalio.Win.UltraGauge.v12.1.Design, " + AssemblyRef.AssemblyVersionString;
        public    const string StringsResourceName = "Infragistics.Win.UltraWinGauge.Core.Strings";
        internal  const string BuildConfig = "Release";
        internal  const string BuildSuffix = "";
    }
}
