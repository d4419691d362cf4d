using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// Info object that maintains help properties for the UltraMessageBox
	/// </summary>
	public class HelpInfo : DisposableObject
	{
		private enum HelpInfoType
		{
			Standard,
			Keyword,
			HelpNavigator,
			HelpNavigatorWithParameter
		}

        /// <summary>
        /// This defaults to Standard, which the single-argument constructor relies on.
        /// </summary>
        private HelpInfoType helpInfoType;

        private string helpFilePath = string.Empty;

        private HelpNavigator helpNavigator = HelpNavigator.TableOfContents;

        private string keyword = string.Empty;

        private object param;
		/// <summary>
		/// Constructor that creates a HelpInfo with a helpfile path
		/// </summary>
		/// <param name="helpfilepath">The help file path</param>
		public HelpInfo( string helpfilepath )
		{
			this.helpFilePath = helpfilepath;
		}

		/// <summary>
		/// Constructor that creates a HelpInfo with a helpfile path and display keyword
		/// </summary>
		/// <param name="helpfilepath">The help file path</param>
		/// <param name="keyword">The keyword to display</param>
		public HelpInfo( string helpfilepath, string keyword )
			: this( helpfilepath )
		{
			this.keyword = keyword;
			// The keyword overload is chosen by type, so a null or empty keyword is still passed
			// through as a keyword.
			this.helpInfoType = HelpInfoType.Keyword;
		}

		/// <summary>
		/// Constructor that creates a HelpInfo with a helpfile path and help navigator
		/// </summary>
		/// <param name="helpfilepath">The help file path</param>
		/// <param name="navigator">The help navigator</param>
		public HelpInfo( string helpfilepath, HelpNavigator navigator )
			: this( helpfilepath )
		{
			this.helpNavigator = navigator;
			this.helpInfoType = HelpInfoType.HelpNavigator;
		}

		/// <summary>
		/// Constructor that creates a HelpInfo with a helpfile path, help navigator and parameter
		/// </summary>
		/// <param name="helpfilepath">The help file path</param>
		/// <param name="navigator">The help navigator</param>
		/// <param name="param">The parameter</param>
		public HelpInfo( string helpfilepath, HelpNavigator navigator, object param )
			: this( helpfilepath )
		{
			this.helpNavigator = navigator;
			// The parameter is stored as given and passed straight to Help.ShowHelp.
			this.param = param;
			this.helpInfoType = HelpInfoType.HelpNavigatorWithParameter;
		}

		/// <summary>
		/// Overridden. Releases the resources used by the <see cref="HelpInfo"/>.
		/// </summary>
		protected override void OnDispose()
		{
			// Dropping the reference releases the caller-supplied parameter; nothing else needs
			// releasing.
			if (this.param != null)
				this.param = null;
		}

		/// <summary>
		/// Displays the help information
		/// </summary>
		public void ShowHelp()
		{
			switch ( this.helpInfoType )
			{
				case HelpInfoType.Standard:
					// The single-path constructor leaves the type at its default, Standard, so
					// only the file is opened.
					Help.ShowHelp( null, this.helpFilePath );
					break;

				case HelpInfoType.Keyword:
					Help.ShowHelp( null, this.helpFilePath, this.keyword );
					break;

				case HelpInfoType.HelpNavigator:
					Help.ShowHelp( null, this.helpFilePath, this.helpNavigator );
					break;

				case HelpInfoType.HelpNavigatorWithParameter:
					Help.ShowHelp( null, this.helpFilePath, this.helpNavigator, this.param );
					break;
			}
		}

		#region Properties

		#region FilePath

		/// <summary>
		/// Returns the File Path for help info
		/// </summary>
		public string FilePath
		{
			get
			{
				return this.helpFilePath;
			}
		}

		#endregion // FilePath

		#region HelpNavigator

		/// <summary>
		/// Returns the Help Navigator set for the help info
		/// </summary>
		public HelpNavigator HelpNavigator
		{
			get
			{
				return this.helpNavigator;
			}
		}

		#endregion // HelpNavigator

		#region Keyword

		/// <summary>
		/// Returns the Keyword set for the help info
		/// </summary>
		public string Keyword
		{
			get
			{
				return this.keyword;
			}
		}

		#endregion // Keyword

		#region Param

		/// <summary>
		/// Returns the param set for the help info
		/// </summary>
		public object Param
		{
			get
			{
				return this.param;
			}
		}

		#endregion // Param

		#endregion // Properties

		#region Inherited methods

		/// <summary>
		/// Overridden. Returns a string that represents the current object
		/// </summary>
		/// <returns>A string that represents the current object</returns>
		public override string ToString()
		{
			// The parameter is left out of this text.
			return "{HelpFilePath=" + this.helpFilePath +
					", keyword =" + this.keyword +
					", navigator=" + this.helpNavigator.ToString() + "}";
		}

		#endregion // Inherited methods
	}
}
