/*
 * Holds the settings of a client-side loader as named values, read and written through the base
 * class's GetString, SetString, GetBool and SetBool under camel-case keys such as "scriptPath".
 * LoaderWrapper fills the model through chained calls, and LoaderRenderer passes its ToJson output
 * to $.ig.loader. Only ScriptPath and CssPath fall back to a default when nothing is stored.
 */
using System.Collections.Generic;

namespace Infragistics.Web.Mvc.Mobile
{
    public class LoaderModel : ModelBase
    {
        public LoaderModel()
        {
        }

        /// <summary>
        /// Unlike the other properties, ID is an ordinary auto-property and is not stored under a
        /// key through SetString.
        /// </summary>
        public string ID
        {
            get;
            set;
        }

        public string ScriptPath
        {
            get
            {
                // When GetString returns null, the getter returns "js" instead. An empty string is
                // returned as it is, because only null is checked.
                string defaultValue = GetString("scriptPath");
                if (defaultValue == null)
                {
                    defaultValue = "js";
                }
                return defaultValue;
            }
            set
            {
                SetString("scriptPath", value);
            }
        }

        public string CssPath
        {
            get
            {
                // The same fallback as ScriptPath applies here, with "css" as the default.
                string defaultValue = GetString("cssPath");
                if (defaultValue == null)
                {
                    defaultValue = "css";
                }
                return defaultValue;
            }
            set
            {
                SetString("cssPath", value);
            }
        }

        public string Resources
        {
            get
            {
                return GetString("resources");
            }
            set
            {
                SetString("resources", value);
            }
        }

        public string Theme
        {
            get
            {
                return GetString("theme");
            }
            set
            {
                SetString("theme", value);
            }
        }

        public string Locale
        {
            get
            {
                return GetString("locale");
            }
            set
            {
                SetString("locale", value);
            }
        }

        public string LocalePath
        {
            get
            {
                return GetString("localePath");
            }
            set
            {
                SetString("localePath", value);
            }
        }

        public bool AutoDetectLocale
        {
            get
            {
                // GetBool gives a nullable value, so an unset flag reads as false through
                // GetValueOrDefault.
                return GetBool("autoDetectLocale").GetValueOrDefault();
            }
            set
            {
                SetBool("autoDetectLocale", value);
            }
        }

        public string Regional
        {
            get
            {
                return GetString("regional");
            }
            set
            {
                SetString("regional", value);
            }
        }
    }
}
