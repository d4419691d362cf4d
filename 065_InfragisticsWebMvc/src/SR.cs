/*
 * Looks up localized strings by key across three resource managers built from this assembly. A
 * single shared SR instance is created lazily on first use. Every public GetString overload ends
 * in the culture-and-args version. That version returns the first non-null match in list order, an
 * empty string when no manager has the key, and the formatted text when arguments are given. The
 * two attributes below route their category and description text through SR.GetString, so both are
 * resolved as resource keys.
 */
using System;
using System.Globalization;
using System.Text;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Web;

namespace Infragistics.Web.Mvc {
    // Logic to actually retrieve a localized resource from satellite assemblies.
    internal sealed class SR {
	    /// <summary>
	    /// The one shared instance; it is assigned only inside GetLoader.
	    /// </summary>
	    static SR loader;
        /// <summary>
        /// One manager per non-empty name, kept in list order; that order decides which resource
        /// wins when a key appears in more than one.
        /// </summary>
        ResourceManager[] resources;
        SR() {
            string[] names = new string[] {
                "Infragistics.Web.Mvc.Resources.CommonStrings",
                "Infragistics.Web.Mvc.Resources.GridStrings",
                    "Infragistics.Web.Mvc.Resources.ValidatorStrings",
            };
            // The first pass counts the usable names so the array has no null slots when a name is
            // null or empty.
            int nameCount = 0;
            foreach (string name in names) {
                if (name != null && name.Length > 0) {
                    nameCount++;
                }
            }
            resources = new ResourceManager[nameCount];
            Assembly assembly = GetType().Assembly;
            int j = 0;
            // j advances only for kept names, so managers stay packed at the front and in the same
            // order as the names.
            for (int i = 0; i < names.Length; i++) {
                string name = names[i];
                if (name != null && name.Length > 0) {
                    resources[j++] = new ResourceManager(name, assembly);
                }
            }
        }

        /// <summary>
        /// The outer null check skips locking once the loader exists; the inner check stops two
        /// threads that both saw null from each building an instance.
        /// </summary>
        private static SR GetLoader() {
            if (SR.loader == null) {
                Type t = typeof(SR);
                System.Threading.Monitor.Enter(t);
                try {
                    if (SR.loader == null) {
                        SR.loader = new SR();
                       
                    }
                }
                finally {
                    // Runs even if the constructor throws; the loader then stays null, and the
                    // next call tries again.
                    System.Threading.Monitor.Exit(t);
                }
            }

            return SR.loader;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Resources.ResourceManager.GetString(System.String,System.Globalization.CultureInfo)")]
        public static string GetString(string name) {
            // A null culture makes ResourceManager use the current UI culture.
            return SR.GetString((CultureInfo)null, name);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Resources.ResourceManager.GetString(System.String,System.Globalization.CultureInfo)")]
        public static string GetString(string name, params object[] args) {
            return SR.GetString((CultureInfo)null, name, args);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Resources.ResourceManager.GetString(System.String,System.Globalization.CultureInfo)")]
        public static string GetString(CultureInfo culture, string name) {
            // Passing null arguments means the formatting step is skipped and the raw resource
            // text is returned.
            return SR.GetString(culture, name, (object[])null);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Resources.ResourceManager.GetString(System.String,System.Globalization.CultureInfo)")]
        public static string GetString(CultureInfo culture, string name, params object[] args) {
            SR sys = SR.GetLoader();
            if (sys == null)
                return String.Empty;
            string res = sys.GetString(name, culture);
            
            // A missing key yields an empty string rather than null.
            if (res == null)
                res = String.Empty;

            // A placeholder such as "{0}" is at least three characters, so text of two or fewer
            // characters cannot contain one and is not formatted.
            if (args != null && args.Length > 0 && res.Length > 2) {

                try {
                    // If the text is not a valid format string, or refers to more arguments than
                    // were passed, the exception is swallowed and the unformatted text is
                    // returned.
                    res = string.Format(null, res, args);    
                }
                catch 
                { }	            
            }
            return res;
        }

        /// <summary>
        /// The first manager that returns non-null wins; for example, a key in both CommonStrings
        /// and GridStrings resolves from CommonStrings. Returns null when no manager has the key.
        /// </summary>
        string GetString(string name, CultureInfo culture) {
            foreach (ResourceManager manager in resources) {
                string res = manager.GetString(name, culture);
                if (res != null)
                    return res;
            }
            return null;
        }
	}

    // Localized Category
    [
    AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)
    ]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute {
        /// <summary>
        /// The category argument is a resource key; the base class asks the override below for its
        /// display text.
        /// </summary>
        public LocalizedCategoryAttribute(string category) : base(category) { }

        protected override string GetLocalizedString(string value) {
            return SR.GetString(value);
        }
    }

    // Localized Description
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute {
        /// <summary>
        /// Makes the lookup run only once per attribute instance; after that, DescriptionValue
        /// holds the localized text instead of the key.
        /// </summary>
        bool loaded = false;
        public LocalizedDescriptionAttribute(string description) : base(description) { }

        public override string Description {
            get {
                if (!this.loaded) {
                    this.loaded = true;
                    this.DescriptionValue = SR.GetString(base.Description);
                }
                return base.Description;
            }
        }
    }
}
