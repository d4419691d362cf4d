/*
 * Fluent configuration for a ToolbarModel: AllowCollapsing and Name set one option each and return
 * this wrapper, while Items passes a ToolbarItemBuilder to an action the caller supplies so it can
 * add buttons and combos.
 */
using System;
using System.Web.Mvc;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public class ToolbarWrapper
    {
        public ToolbarModel Model { get; set; }

        public ToolbarWrapper(ToolbarModel model)
        {
            this.Model = model;
        }

        public ToolbarWrapper AllowCollapsing(bool allowCollapsing)
        {
            this.Model.AllowCollapsing = allowCollapsing;
            return this;
        }

        public ToolbarWrapper Name(string name)
        {
            this.Model.Name=name;
            return this;
        }

        public ToolbarWrapper Items(Action<ToolbarItemBuilder> builderAction)
        {
            // The builder appends to the list the Items getter returns, and nothing is assigned
            // back, so a list must already be stored under items for the added entries to reach
            // the model.
            ToolbarItemBuilder builder = new ToolbarItemBuilder( this.Model.Items);
            builderAction(builder);
            return this;
        }
    }
}
