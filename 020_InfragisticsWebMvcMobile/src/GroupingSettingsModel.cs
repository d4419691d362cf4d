using System.ComponentModel;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents the view model for the list grouping settings
	/// </summary>
	public class GroupingSettingsModel : MobileModelBase
	{
		private PageCaptionModel _owner;

		/// <summary>
		/// Initializes a new instance of the <see cref="GroupingSettingsModel"/> class.
		/// </summary>
		public GroupingSettingsModel()
        {
			// The default is written to the store at construction, so "expanded" is always emitted
			// unless it is changed.
			InitialExpandedState = ExpandedState.Expanded;
        }

		#region Public Properites

		/// <summary>
		/// No value needed here, since Header and Footer manage their own IDs and don't
		/// pollute the DOM with unnecessary IDs
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public string ID
		{ get { return string.Empty; } }

		/// <summary>
		/// Specifies whether or not to enabled collapsible behavior on dividers (see <see cref="ExpandedState"/>)
		/// </summary>
		public bool? EnableCollapsibleDividers
		{
			get { return GetBool("enableCollapsibleDividers"); }
			set { SetBool("enableCollapsibleDividers", value); }
		}

		/// <summary>
		/// Specifies whether to show a item count bubble on dividers. Must specify <see cref="EnableCollapsibleDividers"/> with a
		/// value of "true" in order for this option to have any effect.
		/// </summary>
		public bool? ShowCountBubble
		{
			get { return GetBool("showCountBubble"); }
			set { SetBool("showCountBubble", value); }
		}

		/// <summary>
		/// If "enableCollapsibleDividers" is true, this specifies whether grouping content should be shown or hidden when the page is first loaded.
		/// </summary>
		public ExpandedState InitialExpandedState
		{
			get
			{
				// Any stored value other than "expanded", a missing one included, reads as
				// Collapsed.
				return this.GetString("initialExpandedState") == "expanded" ? ExpandedState.Expanded : ExpandedState.Collapsed;
			}
			set
			{
				// Only Collapsed maps to "collapsed"; every other enum value is stored as
				// "expanded".
				this.SetString("initialExpandedState", value == ExpandedState.Collapsed ? "collapsed" : "expanded");
			}
		}

		/// <summary>
		/// When "enableCollapsibleDividers" is true, this provides override arrow style for the collapsed divider state.
		/// </summary>
		public string CollapsedIcon
		{
			get { return GetString("collapsedIcon"); }
			set { SetString("collapsedIcon", value); }
		}

		/// <summary>
		/// When "enableCollapsibleDividers" is true, this provides override arrow style for the expanded divider state.
		/// </summary>
		public string ExpandedIcon
		{
			get { return GetString("expandedIcon"); }
			set { SetString("expandedIcon", value); }
		}

		/// <summary>
		/// Tells screenreaders that this divider,when collapsed, expands it's group.
		/// </summary>
		public string ExpandedCueText
		{
			get { return GetString("expandedCueText"); }
			set { SetString("expandedCueText", value); }
		}

		/// <summary>
		/// Tells screenreaders that this divider,when expanded, collapses it's group.
		/// </summary>
		public string CollapsedCueText
		{
			get { return GetString("collapsedCueText"); }
			set { SetString("collapsedCueText", value); }
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Gets or sets the selector used for css styling
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override string Selector
		{
			// Grouping settings are never rendered as a selector, and assignments to this are
			// dropped.
			get { return string.Empty; }
			set { }
		}
		#region IdName Property (Override)

		/// <summary>
		/// Should never be rendered as an attribute since it only serves to configure
		/// other child members of its parent element
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override string IdName
		{
			// The empty IdName keeps these settings from being given an ID of their own.
			get { return string.Empty; }
		}
		#endregion

		#endregion
	}
}
