/*
 * Fluent configuration for one ToolbarItemIgButton, returned by ToolbarItemBuilder.AddIgButtonItem
 * after the button is already in the toolbar's item list. Each method writes one property on the
 * wrapped model and returns this wrapper for chaining. Icons and Link instead hand a nested
 * wrapper to an action the caller supplies.
 */
using System;
using System.Web;

namespace Infragistics.Web.Mvc
{
    public class ToolbarItemIgButtonWrapper
    {
        public ToolbarItemIgButton Model { get; set; }

        public ToolbarItemIgButtonWrapper(ToolbarItemIgButton item)
        {
            this.Model = item;
        }

        public ToolbarItemIgButtonWrapper Action(string action)
        {
            this.Model.Action = action;
            return this;
        }

        public ToolbarItemIgButtonWrapper Width(string width)
        {
            this.Model.Width = width;
            return this;
        }

        public ToolbarItemIgButtonWrapper Height(string height)
        {
            this.Model.Height = height;
            return this;
        }

        public ToolbarItemIgButtonWrapper LabelText(string labelText)
        {
            this.Model.LabelText = labelText;
            return this;
        }

        /// <summary>
        /// Takes a plain bool, so through this wrapper the flag can be set true or false but never
        /// put back to null; OnlyIcons and Title behave the same.
        /// </summary>
        public ToolbarItemIgButtonWrapper CenterLabel(bool centerLabel)
        {
            this.Model.CenterLabel = centerLabel;
            return this;
        }

        public ToolbarItemIgButtonWrapper OnlyIcons(bool onlyIcons)
        {
            this.Model.OnlyIcons = onlyIcons;
            return this;
        }

        public ToolbarItemIgButtonWrapper Title(bool title)
        {
            this.Model.Title = title;
            return this;
        }

        /// <summary>
        /// The icons object is only read here: the action's edits land on the instance the Icons
        /// getter returns, and nothing is assigned back through the setter. Link works the same
        /// way.
        /// </summary>
        public ToolbarItemIgButtonWrapper Icons(Action<ToolbarItemIgButtonIconWrapper> builderAction)
        {
            ToolbarItemIgButtonIconWrapper wrapper = new ToolbarItemIgButtonIconWrapper( this.Model.Icons );
            builderAction(wrapper);
            return this;
        }

        public ToolbarItemIgButtonWrapper Link(Action<ToolbarItemIgButtonLinkWrapper> builderAction)
        {
            ToolbarItemIgButtonLinkWrapper wrapper = new ToolbarItemIgButtonLinkWrapper(this.Model.Link);
            builderAction(wrapper);
            return this;
        }
    }
}
