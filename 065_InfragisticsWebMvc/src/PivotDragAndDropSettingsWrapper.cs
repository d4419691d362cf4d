/*
 * Fluent wrapper that edits a given PivotDragAndDropSettings in place; each method sets one option
 * and returns the wrapper for chaining.
 */
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    public class PivotDragAndDropSettingsWrapper 
	{

		#region Constructor

		public PivotDragAndDropSettingsWrapper (PivotDragAndDropSettings model)
		{
            Model = model;
		}
		#endregion
		#region Methods
		
		public PivotDragAndDropSettingsWrapper AppendTo (string appendTo)
		{
			Model.AppendTo = appendTo;
			return this;
		}		
		public PivotDragAndDropSettingsWrapper Containment (string containment)
		{
			Model.Containment = containment;
			return this;
		}		
		/// <summary>
		/// Accepts int?, so unlike most wrappers here it can reset the option to null.
		/// </summary>
		public PivotDragAndDropSettingsWrapper ZIndex (int? zIndex)
		{
			Model.ZIndex = zIndex;
			return this;
		}
		#endregion
		#region Public Properties

		public PivotDragAndDropSettings Model { get; set; }
		#endregion
	}
}
