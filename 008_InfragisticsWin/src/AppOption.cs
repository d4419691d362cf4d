/*
 * Holds one named setting as a section and key pair with a current value and a default, reads and
 * writes it under a caller-supplied registry key, and converts the resolved value to bool, enum,
 * string or int. ValueResolved is the pivot: Save writes it and most typed getters read it, so an
 * unset or empty value falls back to the default. Load and Save swallow every exception, so a
 * failed registry access leaves the value as it was instead of throwing.
 */
namespace Infragistics.Win
{
    using System;
    using Infragistics.Shared;
    using Microsoft.Win32;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Win.UltraWinListView;

    /// <summary>
    /// A single application option facilitating serialization to the registry
    /// </summary>
    public class AppOption
    {
        #region Data Members

        private string key;
        private string section;
        /// <summary>
        /// Null until Load, Reset or the Value setter runs; ValueResolved treats null and empty
        /// text alike as unset.
        /// </summary>
        private object m_value;
        private object defaultValue;

        #endregion Data Members

        #region Constructors

        public AppOption(string section, string key, object defaultValue)
        {
            this.key = key;
            this.section = section;
            this.defaultValue = defaultValue;
        }

        #endregion Constructors

        #region Properties

        #region HasSection Property
        public bool HasSection
        {
            // A null section and an empty section both mean the key sits directly under the key
            // passed to Load or Save.
            get { return this.section != null && this.section.Length > 0; }
        }
        #endregion HasSection Property

        #region Key Property

        public string Key
        {
            get { return this.key; }
        }

        #endregion Key Property

        #region Section Property

        public string Section
        {
            get { return this.section; }
        }

        #endregion Section Property
	
        #region Value Property

        public object Value
        {
            get { return this.m_value; }
            set { this.m_value = value; }
        }

		#endregion Value Property

        #region ValueResolved Property

        public object ValueResolved
        {
            get
            {
                // Any value whose text form is empty counts as unset, so an empty string read from
                // the registry still yields the default; non-string values are tested through
                // ToString.
                if (this.Value != null && this.Value.ToString().Length > 0)
                    return this.Value;

                return this.DefaultValue;
            }
        }

        #endregion ValueResolved Property

        #region DefaultValue Property

        public object DefaultValue
        {
            get { return this.defaultValue; }
            set { this.defaultValue = value; }
        }

        #endregion DefaultValue Property

        #region SectionAndKey Property

        public string SectionAndKey
        {
            get
            {
                if (this.HasSection)
                {
                    // Example: section "GridCanvas" and key "View" give GridCanvas\View.
                    return this.section + @"\" + this.key;
                }
                else
                {
                    return this.key;
                }
            }
        }
        #endregion SectionAndKey Property

        #endregion Properties

        #region Methods

        #region Save method

        public void Save(RegistryKey regKey)
        {
            try
            {
                if (this.HasSection)
                {
                    // CreateSubKey opens the section subkey or creates it, so saving builds
                    // missing sections; only the local parameter is reassigned.
                    regKey = regKey.CreateSubKey(this.section);
                }

                // ValueResolved is written, so an option that was never set persists its default.
                regKey.SetValue(key, this.ValueResolved);
            }
            catch (Exception)
            {
            }
        }
        #endregion Save method

        #region Load Method

        public void Load(RegistryKey regKey)
        {
            try
            {
                if (regKey == null)
                {
                    // A missing root key resets the value to the default instead of keeping an
                    // older one.
                    this.m_value = this.defaultValue;
                    return;
                }

                if (this.HasSection)
                {
                    regKey = regKey.OpenSubKey(this.section);
                }

                if (regKey == null)
                {
                    // The same reset applies when the section subkey does not exist.
                    this.m_value = this.defaultValue;
                    return;
                }

                // GetValue returns the default when the value name is absent under the key.
                this.m_value = regKey.GetValue(key, this.defaultValue);
            }
            catch (Exception)
            {
            }
        }

        #endregion Load Method

        #region Reset Method

        public void Reset()
        {
            this.Value = this.DefaultValue;
        }

        #endregion Reset Method

        #region GetValueAsBool method

        public bool GetValueAsBool()
        {
            object value = this.ValueResolved;
            // A bool is returned as is; a string goes through bool.Parse, which accepts "True" or
            // "False" in any case and throws on other text, and that throw is not caught here.
            if (value is bool)
                return (bool)value;
            else if (value is string)
            {
                string sValue = (string)value;
                return bool.Parse(sValue);
            }

            try
            {
                // Other types go through Convert.ToBoolean, so numbers map nonzero to true; if
                // that fails the default is cast, which needs the default to be a bool.
                return Convert.ToBoolean(value);
            }
            catch { }

            return (bool)this.defaultValue;
        }

        #endregion GetValueAsBool method

        #region GetValueAsEnum method

        public Enum GetValueAsEnum()
        {
            // The enum type comes from the default, so this overload needs an enum default.
            if (this.defaultValue.GetType().IsEnum)
            {
                Type t = this.defaultValue.GetType();
                return this.GetValueAsEnum(t);
            }
            else
                throw new System.InvalidOperationException("The Default Value of this AppOption is not an enum, " +
                    "so you must pass in an enum type to GetValueAsEnum");
        }

        public Enum GetValueAsEnum(Type enumType)
        {
            // Reads Value, not ValueResolved: an enum value is returned as is, a string is parsed
            // by name ignoring case, and an int is first mapped to its name; anything else leaves
            // the text empty, parsing fails and the default is returned.
            if (this.Value != null && this.Value.GetType().IsEnum)
                return (Enum)this.Value;

            Enum result;

            string enumValueAsString = string.Empty;
            if (this.Value is string)
                enumValueAsString = (string)this.Value;
            else if (this.Value is int)
                enumValueAsString = Enum.GetName(enumType, this.Value);
            
            try
            {
                result = (Enum)Enum.Parse(enumType, enumValueAsString, true);
                return result;
            }
            catch
            {
                return (Enum)this.defaultValue;
            }
        }

        #endregion GetValueAsEnum method

        #region GetValueAsString

        public string GetValueAsString()
        {
            object value = this.ValueResolved;
            if (value is string)
                return (string)value;
            else if (value != null)
                return value.ToString();

            // Reached only when both the value and the default are null, so this returns null.
            return (string)this.defaultValue;
        }
        #endregion GetValueAsString

        #region GetValueAsInt
        public int GetValueAsInt()
        {
            object value = this.ValueResolved;
            if (value is int)
                return (int)value;

            int convertedValue;
            // Non-int values are parsed from their text, e.g. a stored string "6" gives 6;
            // unparsable text falls back to casting the default, which needs an int default.
            if ( null != value &&
                (int.TryParse(value.ToString(), out convertedValue)) )
            {
                return convertedValue;
            }

            return (int)this.defaultValue;
        }
        #endregion GetValueAsInt

        #endregion Methods
    }
}
