using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.Design;
using Infragistics.Web.Mvc;
namespace Infragistics.Web.Mvc
{
#region LegendModel
    /// <summary> 
    /// Represents the Legend Model object. 
    /// </summary> 
    [Serializable()]
    public class Legend
	{
        ///<summary>
        ///Encapsulates the LegendModel object.
        ///</summary>
        public LegendModel Model {get { return _model; }}		

        /// <summary>
        /// Created with the Legend, so every setter can write to Model without a null check; all
        /// settings live here until rendering.
        /// </summary>
        private LegendModel _model = new LegendModel(); 

		#region Methods
		
	///<param name='width'>
	///This sets the Width: JSON:"100%".
	///</param>
	public Legend Width(string width) {
			
				Model.Width = width;			
			
			// Returning this lets setters chain; each call overwrites the earlier value, so the
			// last call wins.
			return this;
		}

	///<param name='height'>
	///This sets the Height: JSON:"".
	///</param>
	public Legend Height(string height) {
			
				Model.Height = height;			
			
			return this;
		}
        
		/// <summary>
        /// Sets ID on client side and ID attribute on generated &lt;div> element
        /// </summary>
        /// <param name="elementID">The ID to set in the jQuery control.</param>
        public Legend ID(string elementID)
        {
           
                Model.ID = elementID;
            
            return this;
        }

	///<param name='htmlAttributes'>
	///Sets custom attributes that will be rendered on the main &quot;div&quot; DOM element of the widget. E.g. you can add html5 custom data attributes.: JSON:"{&quot;data-custom&quot;:&quot;value&quot;}".
	///</param>
	public Legend HtmlAttributes(IDictionary<string, object> htmlAttributes) {			
				// The dictionary is stored as given, not copied, so later changes by the caller
				// still reach the rendered attributes.
				Model.HtmlAttributes = htmlAttributes;			
			
			return this;
		}

	///<param name='type'>
	///Specifies the type of legend. Possible types are &quot;item&quot;, &quot;dataSeries&quot; and &quot;dataSeriesItem&quot;.: JSON:null.
	///</param>
	public Legend LegendType(LegendType? type) {			
				// Null is accepted and stored as is, leaving the legend kind unset.
				Model.LegendType = type;			
			
			return this;
		}

	/// <summary>
	/// Replaces the whole event map, so handlers added earlier through AddClientEvent are dropped;
	/// call this before AddClientEvent when both are used.
	/// </summary>
	public Legend ClientEvents(Dictionary<string, string> events) {			
				Model.ClientEvents = events;			
			
			return this;
		}

		/// <summary>
        /// Use this function to add custom events to the widget. 
        /// E.g. Legend.AddClientEvent("legendLoaded", "legendLoadedHandler");
        /// </summary>
        /// <seealso cref="LegendClientEvents"/>
        public Legend AddClientEvent(string eventName, string jsFunction) {
			
				Model.AddClientEvent(eventName, jsFunction);			
			
			return this;
		}
	
		#endregion
	}
#endregion

}
