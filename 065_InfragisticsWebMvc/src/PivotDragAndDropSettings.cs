/*
 * Drag-and-drop options for pivot widgets. appendTo and containment go through the JS-literal
 * accessors, and zIndex is a nullable int where null means unset.
 */
namespace Infragistics.Web.Mvc { 
	public class PivotDragAndDropSettings : ModelBase 
	{
		
		public PivotDragAndDropSettings () { }

		public string AppendTo 
		{ 
			get { return GetJSLiteral ("appendTo"); }
			set { SetJSLiteral ("appendTo", value); }
		}
		
		public string Containment 
		{ 
			get { return GetJSLiteral ("containment"); }
			set { SetJSLiteral ("containment", value); }
		}
		
		public int? ZIndex 
		{ 
			get { return GetInt ("zIndex"); }
			set { SetInt ("zIndex", value); }
		}
		
	}
}
