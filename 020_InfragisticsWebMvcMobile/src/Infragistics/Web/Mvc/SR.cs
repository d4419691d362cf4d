/*
 * Loads localized strings from embedded resource files through one shared instance that is created
 * on first use. The instance builds one ResourceManager for each name in a semicolon-separated
 * list. A lookup asks the managers in order, returns an empty string when no manager has the key,
 * and formats the text when arguments are given. LocalizedCategoryAttribute sends property-grid
 * category names through the same lookup.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.ComponentModel;

namespace Infragistics.Web.Mvc
{
    internal sealed class SR
    {

        private ResourceManager[] resources;

        private static SR loader;

        private SR()
        {
            // Because of the trailing semicolon, Split returns an empty last entry. Both loops
            // below skip empty entries, so this list yields one manager.
            String names = "Infragistics.Web.Mvc.Mobile.Resources.CommonStrings;"; 
            String[] resNames = names.Split(';');     
            // The first pass counts the non-empty names so that the array can be sized exactly,
            // and the second pass fills it with no null slots.
            int length = 0;
            foreach (String n in resNames)
            {
                if (n != null && n.Length > 0)
                {
                    length++;
                }
            }

            this.resources = new ResourceManager[length];
            Assembly a = this.GetType().Assembly;
            int index = 0;        
            
            foreach (String n in resNames)
            {
                if (n != null && n.Length > 0)
                {                    
                    this.resources[index++] = new ResourceManager(n, a);
                }
            }
        }

        private static SR GetLoader()
        {
            // The check outside the lock skips locking once the instance exists. The check inside
            // the lock makes sure only one instance is built when two threads arrive at the same
            // time.
            if (loader == null)
            {
                lock (typeof(SR))
                {
                    if (loader == null)
                    {
                        loader = new SR();
                    }
                }
            }

            return loader;
        }     

        public static String GetString(String name)
        {
            // A null culture lets each ResourceManager use the thread's current UI culture.
            return GetString((CultureInfo)null, name);
        }

        public static String GetString(String name, params Object[] args)
        {
            return GetString((CultureInfo)null, name, args);
        }

        public static String GetString(CultureInfo culture, String name)
        {            
            return GetString(culture, name, null);
        }

        public static String GetString(CultureInfo culture, String name, params Object[] args)
        {
            SR sys = GetLoader();
            if (sys == null)
                return String.Empty;

            String res = sys.GetString(name, culture);
          
            // A missing key becomes an empty string, so callers never get null.
            if (res == null)
            {
                res = String.Empty;
            }

            // Formatting runs only when there are arguments and the text is longer than 2
            // characters, so "{0}" with a length of 3 is formatted. If String.Format throws, the
            // unformatted text is returned.
            if (args != null && args.Length > 0 && res.Length > 2)
            {
                try
                {
                    res = String.Format(null, res, args);
                }
                catch (Exception) {}
            }
            return res;
        }

        private String GetString(String name, CultureInfo culture)
        {
            ResourceManager r;
            String s;            
         
            // The managers are asked in array order, and the first non-null result wins.
            foreach (ResourceManager manager in this.resources) 
	        {
                r = manager;
                s = r.GetString(name, culture);
          
                if (s != null)
                    return s;                            
	        }

            return null;                                                             
        }
    }
    /// <summary>
    /// Customized category attribute capable of getting localized strings for property grids.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        /// <summary>
        /// Constructs a LocalizedCategoryAttribute. Wrapper class for CategoryAttribute to support localization of the constants.
        /// </summary>
        /// <param name="category">The name of the category. It will be used as the lookup
        /// value in a resource file for localization</param>
        public LocalizedCategoryAttribute(string category)
            : base(category)
        {
        }

        /// <summary>
        /// Gets the localized string for the given value.
        /// </summary>
        /// <param name="value">The string to lookup.</param>
        /// <returns>The localized string for the given value.</returns>
        protected override string GetLocalizedString(string value)
        {
            // The category text is used as the resource key. A key that isn't in the resources
            // gives an empty string.
            return SR.GetString(value);
        }
    }
}
