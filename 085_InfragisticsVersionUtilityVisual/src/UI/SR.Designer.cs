namespace Infragistics.VersionUtility.VisualStudio.UI {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal sealed class SR {
        
        private static SR loader;
        
        private global::System.Resources.ResourceManager[] resources;
        
        /// <summary>
        ///   Initializes a new instance of the <see cref="SR" /> class.
        /// </summary>
        private SR() {
            global::System.String resNames = "Infragistics.VersionUtility.VisualStudio.strings";
            global::System.String[] resNamesList = resNames.Split(';');
            Int32 cnt = 0;
            foreach(String resName in resNamesList)
            {
                if(resName != null && resName.Length > 0)
                {
                    cnt++;
                }
            }

            this.resources = new global::System.Resources.ResourceManager[cnt];
            {
                System.Reflection.Assembly executingAssembly = this.GetType().Assembly;
                {
                    Int32 sourceIndex = 0;
                    foreach(String resName in resNamesList)
                    {
                        if(resName != null && resName.Length > 0)
                        {
                            this.resources[sourceIndex++] = new global::System.Resources.ResourceManager(resName, executingAssembly);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        ///   Retrieves the lazily initialized loader.
        /// </summary>
        private static SR GetLoader() {
            if (loader == null) {
                lock(typeof(SR)) {
                    if (loader == null) {
                        loader = new SR();
                    }
                }
            }

            return loader;
        }
        
        #region Overloads
        /// <summary>
        ///   Looks up a localized string associated with the specified resource name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetString(string name) {
            return SR.GetString((global::System.Globalization.CultureInfo)null, name);
        }
        
        /// <summary>
        ///   Probes the string resource list with the given name, and substitutes the given
        ///   arguments.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string GetString(string name, params object[] args) {
            return SR.GetString((global::System.Globalization.CultureInfo)null, name, args);
        }
        
        /// <summary>
        ///   Probes the string resource list with the given name, and substitutes the given
        ///   arguments.
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetString(global::System.Globalization.CultureInfo culture, string name) {
            return SR.GetString(culture, name, null);
        }
        
        /// <summary>
        ///   Returns the given resource string from our resource table
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="name"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string GetString(global::System.Globalization.CultureInfo culture, string name, params object[] args) {
            return SR.GetStringHelper(culture, name, args);
        }
        
        /// <summary>
        ///   Returns the given resource string from our resource table
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="name"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private static string GetStringHelper(global::System.Globalization.CultureInfo culture, string name, params object[] args) {
            String value = null;
            
            if (value == null) {
                SR sr = SR.GetLoader();
                if (sr == null) {
                    return String.Empty;
                }

                value = sr.GetString(name, culture);
                if (value == null) {
                    value = String.Empty;
                }
            }

            if (args != null && args.Length > 0 && value.Length > 2) {
                try {
                    value = global::System.String.Format(null, value, args);
                }
                catch(Exception) {
                }
            }

            return value;
        }

        private string GetString(string name, global::System.Globalization.CultureInfo culture) {
            foreach(global::System.Resources.ResourceManager manager in this.resources)
            {
                String s = manager.GetString(name, culture);
                if(s != null)
                {
                    return s;
                }
            }

            return null;
        }

        /// <summary>
        ///   Looks up the given non-localized string resource.
        ///   This should only be used for Infragistics controls.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetUncustomizedString(string name) {
            return SR.GetUncustomizedString((global::System.Globalization.CultureInfo)null, name);
        }
        
        /// <summary>
        ///   Looks up a localized string that has <paramref name="args" /> substituted within.
        ///   This should only be used for Infragistics controls.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string GetUncustomizedString(string name, params object[] args) {
            return SR.GetUncustomizedString((global::System.Globalization.CultureInfo)null, name, args);
        }
        
        /// <summary>
        ///   Looks up a localized string given a specific culture.
        ///   This should only be used for Infragistics controls.
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetUncustomizedString(global::System.Globalization.CultureInfo culture, string name) {
            return SR.GetUncustomizedString(culture, name, null);
        }
        
        /// <summary>
        ///   Looks up a localized string given a specific culture that has <paramref name="args" /> substituted within.
        ///   This should only be used for Infragistics controls.
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="name"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string GetUncustomizedString(global::System.Globalization.CultureInfo culture, string name, params object[] args) {
            return SR.GetStringHelper(culture, name, args);
        }
        #endregion
        
        #region GetObject
        /// <summary>
        ///   Returns the given object from the resource table.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static object GetObject(string name) {
            return SR.GetObject((global::System.Globalization.CultureInfo)null, name);
        }
        
        /// <summary>
        ///   Returns the given object from the resource table.
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static object GetObject(global::System.Globalization.CultureInfo culture, string name) {
            SR sr = SR.GetLoader();
            if (sr == null) {
                return null;
            }

            return sr.GetObject(name, culture);
        }

        private object GetObject(string name, global::System.Globalization.CultureInfo culture) {
            foreach(global::System.Resources.ResourceManager manager in this.resources)
            {
                object resourceValue = manager.GetObject(name, culture);
                if(resourceValue != null)
                {
                    return resourceValue;
                }
            }

            return null;
        }

        #endregion
    }
}
