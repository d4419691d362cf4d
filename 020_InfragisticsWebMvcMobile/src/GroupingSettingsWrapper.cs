using System.Web.Mvc;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
	/// Represents the wrapper class for the list grouping settings.
	/// </summary>
	public class GroupingSettingsWrapper
	{
		/// <summary>
		/// Gets the components model.
		/// </summary>
		public GroupingSettingsModel GroupingSettings { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="GroupingSettingsWrapper"/> class.
		/// </summary>
		public GroupingSettingsWrapper()
        {
            // A fresh model starts with the Expanded initial state that the model constructor
            // sets.
            GroupingSettings = new GroupingSettingsModel();
        }

		/// <summary>
		/// Specifies whether or not to enabled collapsible behavior on dividers (see <see cref="ExpandedState"/>).
		/// </summary>
		/// <param name="enableCollapsibleDividers">if set to <c>true</c> [enable collapsible dividers].</param>
		/// <returns></returns>
		public GroupingSettingsWrapper EnableCollapsibleDividers(bool? enableCollapsibleDividers)
		{
			GroupingSettings.EnableCollapsibleDividers = enableCollapsibleDividers;
			return this;
		}

		/// <summary>
		/// Specifies whether to show a item count bubble on dividers. Must specify EnableCollapsibleDividers with a value of "true" in order for this option to have any effect
		/// </summary>
		/// <param name="showCountBubble">if set to <c>true</c> [show count bubble].</param>
		/// <returns></returns>
		public GroupingSettingsWrapper ShowCountBubble(bool? showCountBubble)
		{
			// This has an effect only when EnableCollapsibleDividers is also true.
			GroupingSettings.ShowCountBubble = showCountBubble;
			return this;
		}

		/// <summary>
		/// If "enableCollapsibleDividers" is true, this specifies whether grouping content should be shown or hidden when the page is first loaded.
		/// </summary>
		/// <param name="initialExpandedState">The initial expanded state.</param>
		/// <returns></returns>
		public GroupingSettingsWrapper InitialExpandedState(ExpandedState initialExpandedState)
		{
			// Any enum value other than Collapsed is stored as "expanded".
			GroupingSettings.InitialExpandedState = initialExpandedState;
			return this;
		}

		/// <summary>
		/// When "enableCollapsibleDividers" is true, this provides override arrow style for the collapsed divider state.
		/// </summary>
		/// <param name="collapsedIcon">The collapsed icon.</param>
		/// <returns></returns>
		public GroupingSettingsWrapper CollapsedIcon(string collapsedIcon)
		{
			GroupingSettings.CollapsedIcon = collapsedIcon;
			return this;
		}

		/// <summary>
		/// When "enableCollapsibleDividers" is true, this provides override arrow style for the expanded divider state.
		/// </summary>
		/// <param name="expandedIcon">The expanded icon.</param>
		/// <returns></returns>
		public GroupingSettingsWrapper ExpandedIcon(string expandedIcon)
		{
			GroupingSettings.ExpandedIcon = expandedIcon;
			return this;
		}

		/// <summary>
		/// Tells screenreaders that this divider,when collapsed, expands it's group.
		/// </summary>
		/// <param name="collapsedCueText">The collapsed cue text.</param>
		/// <returns></returns>
		public GroupingSettingsWrapper CollapsedCueText(string collapsedCueText)
		{
			GroupingSettings.CollapsedCueText = collapsedCueText;
			return this;
		}

		/// <summary>
		/// Tells screenreaders that this divider,when expanded, collapses it's group.
		/// </summary>
		/// <param name="expandedCueText">The expanded cue text.</param>
		/// <returns></returns>
		public GroupingSettingsWrapper ExpandedCueText(string expandedCueText)
		{
			GroupingSettings.ExpandedCueText = expandedCueText;
			return this;
		}
	}
}
