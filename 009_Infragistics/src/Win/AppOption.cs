/*
 * AppOption holds one setting with a current value and a default; the setting is a value name,
 * optionally under a section subkey. Load reads it from a registry key and Save writes it back.
 * Both methods swallow exceptions, so a failed Load leaves the previous value in place. Before
 * Load runs or Value is set, the value is null, and the typed getters fall back to the default
 * through ValueResolved. The getters convert whatever the registry returned into bool, enum,
 * string or int. They are needed because RegistryKey.SetValue stores types other than int and
 * string as their ToString text.
 */
namespace Infragistics.Win
{
    #region Using Directives

    using System;
    using Microsoft.Win32;

    #endregion // Using Directives

    /// <summary>
    /// A single application option stored in the registry.
    /// </summary>
    public class AppOption
    {
        #region Private Data

        private String key;
        private String section;
        /// <summary>
        /// Null until Load or the Value setter assigns it.
        /// </summary>
        private Object m_value;
        private object defaultValue;

        #endregion

        #region Constructor

        public AppOption(String section, String key, object defaultValue)
        {
            this.key = key;
            this.section = section;
            this.defaultValue = defaultValue;
        }

        #endregion

        #region Public Methods
        #region Save
        public void Save(RegistryKey regKey)
        {
            try
            {
                if (this.HasSection)
                {
                    // CreateSubKey opens the section subkey, or creates it if missing, so the
                    // value is written under section\key rather than into the caller's key.
                    regKey = regKey.CreateSubKey(this.section);
                }

                // Writes ValueResolved, so an unset or empty value saves the default.
                regKey.SetValue(key, this.ValueResolved);
            }
            catch (Exception) { }
        }

        #endregion //Save

        #region Load
        public void Load(RegistryKey regKey)
        {
            try
            {

                if (regKey == null)
                {
                    this.m_value = this.defaultValue;
                    return;
                }

                if (this.HasSection)
                {
                    regKey = regKey.OpenSubKey(this.section);
                }

                // OpenSubKey returns null when the section subkey does not exist, which gives the
                // same fallback to the default.
                if (regKey == null)
                {
                    this.m_value = this.defaultValue;
                    return;
                }

                // GetValue returns the default when the name is absent. A saved bool comes back as
                // the string "True" or "False", while an int comes back as an int.
                this.m_value = regKey.GetValue(this.key, this.defaultValue);
            }

            catch (Exception) { }
        }
        #endregion //Load

        #endregion //Public Methods

		#region GetValueAsBool
		public bool GetValueAsBool()
		{
            object val = this.ValueResolved;
			if (val is bool)
				return (bool)val;

            if (val is string)
			{
				string stringVal = (string)val;
				// bool.Parse accepts only "True" or "False", in any case. Any other text raises
				// FormatException to the caller, because this call sits outside the try below.
				return bool.Parse(stringVal);
			}

			try
			{
				return Convert.ToBoolean(val);
			}
			catch { }

			return (bool)this.defaultValue;
		}
		#endregion //GetValueAsBool

		#region GetValueAsEnum
		public Enum GetValueAsEnum()
		{
			// The enum type is taken from the default value, so this overload works only for
			// options registered with an enum default.
			if (this.defaultValue.GetType().IsEnum)
            {
                System.Type type = this.DefaultValue.GetType();
                return this.GetValueAsEnum(type);
            }            

            throw new InvalidOperationException("The Default Value of this AppOption is not an enum, so you must pass in an enum type to GetValueAsEnum");
        }

		public Enum GetValueAsEnum(System.Type enumType)
		{
			// Uses Value rather than ValueResolved. An empty string therefore reaches Enum.Parse,
			// fails there, and returns the default.
			if (this.Value == null)
				return (Enum)this.defaultValue;

			if (this.Value.GetType().IsEnum)
				return (Enum)this.Value;

			Enum returnValue;
			string enumString = string.Empty;
			if (this.Value is string)
			{
				enumString = (string)Value;
			}
			else if (this.Value is int)
			{
				// GetName returns null when no single member has this number. Enum.Parse then
				// throws, and the catch returns the default.
				enumString = System.Enum.GetName(enumType, this.Value);
			}

			try
			{
				// ignoreCase is true, so the text "horizontal" still parses to
				// Orientation.Horizontal.
				returnValue = (Enum)System.Enum.Parse(enumType, enumString, true);
				
				return returnValue;
			}
			catch
			{
				return (Enum)this.defaultValue;
			}

		}
		#endregion //GetValueAsEnum

		#region GetValueAsString

		public string GetValueAsString()
		{
            object val = this.ValueResolved;
			if (val is string)
				return (string)val; 

            if( val != null )
                return val.ToString( );

            // Reached only when ValueResolved is null, which means the default is null too, so
            // this returns null.
            return (string)this.defaultValue;
		}
		#endregion //GetValueAsString

		#region GetValueAsInt

		public int GetValueAsInt()
		{
            object val = this.ValueResolved;
			if (val is int)
				return (int)val; 

            if( val != null )
			{
				int resultVal;
				// Text such as "6" parses to 6, while "abc" falls through to the default.
				bool success = int.TryParse(val.ToString(), out resultVal);
				if (success)
					return resultVal;
            }

			return (int)this.defaultValue;
		}
		#endregion //GetValueAsInt

		#region Reset()
		/// <summary>
		/// Resets this setting name to its initial default values.
		/// </summary>
		public void Reset()
		{
			// Changes only the in-memory value; the registry keeps the old value until Save.
			this.Value  = this.DefaultValue;
		}
		#endregion //Reset()

		#region Properties
		#region HasSection

		/// <summary>
		/// Returns a boolean on whether this setting name has a subsection
		/// </summary>
		public bool HasSection
		{
			get { return (section != null && section.Length > 0); }
		}
		#endregion //HasSection
		
		#region Key

		/// <summary>
		/// Returns the Key for this setting name
		/// </summary>
		public string Key
		{
			get { return this.key; }
		}
		#endregion //Key

		#region Section

		/// <summary>
		/// Returns the Section key for this setting name.
		/// </summary>
		public string Section
		{
			get { return this.section; }
		}
		#endregion //Section
		
		#region ValueResolved

		/// <summary>
		/// Returns the Value, or if that is null or empty, the DefaultValue from this setting name.
		/// </summary>
		public object ValueResolved
		{
			get 
			{
				// An empty string, such as an empty registry value, counts as unset here.
				if (this.Value != null && this.Value.ToString().Length >0)
					return this.Value; 
				else 
					return this.DefaultValue;
			}
		}
		#endregion //ValueResolved

		#region Value

		/// <summary>
		/// Returns/sets the value of this setting name.
		/// </summary>
		public object Value
		{
			get { return this.m_value;}
			set { this.m_value = value; }
		}
		#endregion //Value

        #region DefaultValue

        public object DefaultValue
        {
            get { return this.defaultValue; }
            set { this.defaultValue = value; }
        }

        #endregion // DefaultValue

		#region SectionAndKey
		public string SectionAndKey
		{
			get
			{
				// Joins the two parts as a registry path, for example "GridCanvas\View".
				if( this.HasSection )
					return this.section + @"\" + this.key;
				else
					return this.key;
			}
		}
		#endregion //SectionAndKey
		#endregion //Properties
    }
}
