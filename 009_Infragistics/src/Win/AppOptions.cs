#region Using directives

using System;
using System.Collections;

using Microsoft.Win32;

#endregion // Using directives
	
namespace Infragistics.Win
{
	/// <summary>
	/// Options live both in the list, which keeps insertion order for saving and loading, and in a
	/// hashtable for section\key lookup; Add and Remove keep the two in step.
	/// </summary>
	internal class AppOptions : System.Collections.CollectionBase		
	{
		#region Member Variables

		private string rootKeyName;

		// Hashtable of options keyed by section\key ( used to look up options by section\key )
		//
		private System.Collections.Hashtable			optionToKeyHashTable = new Hashtable();

		#endregion	// Member Variables
		
		#region AppOptions

		public AppOptions( string rootKeyName ) 
		{
			this.rootKeyName = rootKeyName;
		}

		#endregion	// AppOptions

		#region RootRegKeyName
		public string RootRegKeyName 
		{
			get 
			{
				return this.rootKeyName;
			}
		}
		#endregion RootRegKeyName

		#region this

		public AppOption this[ int index ]
		{
			get 
			{ 
				return base.List [ index ] as AppOption;					
			}
		}		

		public AppOption this[ string section, string key ]
		{
			get 
			{ 				
				// An empty or null section yields the bare key with no separator, so "Colors" plus
				// "Back" looks up "Colors\Back" while "" plus "Back" looks up "Back"; this must
				// match AppOption.SectionAndKey.
				string sectionAndKey = (section != null && section.Length > 0) ? section + @"\" + key : key;

				return this.optionToKeyHashTable[ sectionAndKey ] as AppOption;
			}
		}		
		#endregion this
		
		#region Add
		public int Add( AppOption appOption )
		{
			// Hashtable.Add throws on a duplicate SectionAndKey before the list is touched, so a
			// rejected option never lands in only one of the two stores.
			this.optionToKeyHashTable.Add( appOption.SectionAndKey, appOption );
			return base.List.Add( appOption );
		}
		#endregion Add

		#region Add

		public AppOption Add( string section, string key, object defaultValue )
		{
			AppOption appOption = new AppOption( section, key, defaultValue );
			this.optionToKeyHashTable.Add( appOption.SectionAndKey, appOption );
			base.List.Add( appOption );

			return appOption;
		}
		#endregion Add

		#region Remove

		public void Remove( AppOption appOption  )
		{
			this.optionToKeyHashTable.Remove( appOption.SectionAndKey );
			base.List.Remove( appOption );
		}
		#endregion Remove
		
		#region Save

		public virtual void Save() 
		{
			RegistryKey subKey = null;

			// Any failure while writing is swallowed, leaving options saved before the failure in
			// the registry and the rest unsaved.
			try
			{
				// Create subkey, this will open it if it already exisits
				subKey = Registry.CurrentUser.CreateSubKey( this.RootRegKeyName );				

				// If there is no subKey, there is no point in trying to save any of the options
				if ( subKey != null )
				{
					// Save options
					foreach ( AppOption option in this.List )
						option.Save( subKey );
				}
			}
			catch ( Exception )
			{
			}
			finally // important clean up
			{
				if ( subKey != null )				
					subKey.Close();				
			}
		}
		#endregion Save

		#region Load

		public virtual void Load() 
		{			
			RegistryKey subKey = null;

			try
			{
				// Open subkey if it exists
				subKey = Registry.CurrentUser.OpenSubKey( this.RootRegKeyName );

				// OpenSubKey returns null when the key does not exist, and each option still
				// receives that null so it can fall back to its default.
				foreach ( AppOption option in this.List )					
					option.Load( subKey );
			}
			catch ( Exception )
			{				
			}
			finally // important clean up
			{
				if ( subKey != null )				
					subKey.Close();				
			}
		}
		
		#endregion Load

		#region ResetSection
		/// <summary>
		/// Resets the options in a section.
		/// </summary>
		/// <param name="sectionName"></param>
		public void ResetSection(string sectionName)
		{
			// Section comparison is ordinal and case sensitive, so only exact matches are reset.
			foreach (AppOption option in this.List)
				if (option.Section == sectionName)
					option.Reset();

		}
		#endregion
	}
}
