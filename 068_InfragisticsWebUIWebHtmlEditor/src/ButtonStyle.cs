using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace Infragistics.WebUI.WebHtmlEditor
{
	using Infragistics.WebUI.Shared;

	/// <summary>
	/// Defines UI style attributes to be applied to the WebHtmlEditor components.
	/// </summary>
	public class ButtonStyle : BaseStyle
	{
		/// <summary>   
		/// Constructs the ButtonStyle object.
		/// </summary>
		internal ButtonStyle(StateBag bag) : base(bag) {}

		/// <summary>
		/// The flag is passed to the base style, which decides whether assignments are tracked for
		/// view state from the start.
		/// </summary>
		internal ButtonStyle(bool trackViewState) : base(trackViewState) {}

		/// <summary>
		/// Gets/sets the mouse-over border color of the item.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ButtonStyle_P_MouseOverBorderColor")]
		public Color MouseOverBorderColor
		{
			get
			{
				// A missing key reads back as Color.Empty, so an unset value and an explicitly
				// stored empty color look the same to callers, though CopyFrom and Reset treat
				// them differently.
				object oColor = ViewState["MouseOverBorderColor"];
				return (oColor is Color) ? (Color)oColor : Color.Empty;
			}
			set { ViewState["MouseOverBorderColor"] = value; }
		}

		/// <summary>
		/// Gets/sets the mouse-over background color of the item.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ButtonStyle_P_MouseOverBackColor")]
		public Color MouseOverBackColor
		{
			get
			{
				object oColor = ViewState["MouseOverBackColor"];
				return (oColor is Color) ? (Color)oColor : Color.Empty;
			}
			set { ViewState["MouseOverBackColor"] = value;}
		}

		/// <summary>
		/// Gets/sets the mouse-over border style of the item.
		/// </summary>
		[DefaultValue(BorderStyle.NotSet)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ButtonStyle_P_MouseOverBorderStyle")]
		public BorderStyle MouseOverBorderStyle
		{
			get
			{
				object oStyle = ViewState["MouseOverBorderStyle"];
				return (oStyle is BorderStyle) ? (BorderStyle)oStyle : BorderStyle.NotSet;
			}
			set { ViewState["MouseOverBorderStyle"] = value; }
		}

		/// <summary>
		/// Gets/sets the cursor to use for the menu item. 
		/// </summary>
		[DefaultValue(Cursors.NotSet)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ButtonStyle_P_Cursor")]
		public Cursors Cursor
		{
			get
			{
				object oCursor = ViewState["Cursor"];
				return (oCursor is Cursors) ? (Cursors)oCursor : Cursors.NotSet;
			}
			set { ViewState["Cursor"] = value;}
		}

		/// <summary>
		/// Gets/sets the mouse-down border color of the item.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ButtonStyle_P_MouseDownBorderColor")]
		public Color MouseDownBorderColor
		{
			get
			{
				object oColor = ViewState["MouseDownBorderColor"];
				return (oColor is Color) ? (Color)oColor : Color.Empty;
			}
			set { ViewState["MouseDownBorderColor"] = value;}
		}

		/// <summary>
		/// Gets/sets the mouse-down background color of the item.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ButtonStyle_P_MouseDownBackColor")]
		public Color MouseDownBackColor
		{
			get
			{
				object oColor = ViewState["MouseDownBackColor"];
				return (oColor is Color) ? (Color)oColor : Color.Empty;
			}
			set { ViewState["MouseDownBackColor"] = value;}
		}

		/// <summary>
		/// Gets/sets the mouse-down border style of the item.
		/// </summary>
		[DefaultValue(BorderStyle.NotSet)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ButtonStyle_P_MouseDownBorderStyle")]
		public BorderStyle MouseDownBorderStyle
		{
			get
			{
				object oStyle = ViewState["MouseDownBorderStyle"];
				return (oStyle is BorderStyle) ? (BorderStyle)oStyle : BorderStyle.NotSet;
			}
			set { ViewState["MouseDownBorderStyle"] = value;}
		}

		/// <summary>
		/// Gets/sets the mouse-up border color of the item.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ButtonStyle_P_MouseUpBorderColor")]
		public Color MouseUpBorderColor
		{
			get
			{
				object oColor = ViewState["MouseUpBorderColor"];
				return (oColor is Color) ? (Color)oColor : Color.Empty;
			}
			set { ViewState["MouseUpBorderColor"] = value;}
		}

		/// <summary>
		/// Gets/sets the mouse-up background color of the item.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ButtonStyle_P_MouseUpBackColor")]
		public Color MouseUpBackColor
		{
			get
			{
				object oColor = ViewState["MouseUpBackColor"];
				return (oColor is Color) ? (Color)oColor : Color.Empty;
			}
			set { ViewState["MouseUpBackColor"] = value;}
		}

		/// <summary>
		/// Gets/sets the mouse-up border style of the item.
		/// </summary>
		[DefaultValue(BorderStyle.NotSet)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ButtonStyle_P_MouseUpBorderStyle")]
		public BorderStyle MouseUpBorderStyle
		{
			get
			{
				object oStyle = ViewState["MouseUpBorderStyle"];
				return (oStyle is BorderStyle) ? (BorderStyle)oStyle : BorderStyle.NotSet;
			}
			set { ViewState["MouseUpBorderStyle"] = value;}
		}

		/// <summary>
		/// Gets/sets the image height of the item.
		/// </summary>
		[DefaultValue(0)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ButtonStyle_P_ImageHeight")]
		public int ImageHeight
		{
			get
			{
				object oHeight = ViewState["ImageHeight"];
				return (oHeight is int) ? (int)oHeight : 0;
			}
			set { ViewState["ImageHeight"] = value;}
		}

        
		/// <summary>
		/// Gets/sets the image width of the item.
		/// </summary>
		[DefaultValue(0)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ButtonStyle_P_ImageWidth")]
		public int ImageWidth
		{
			get
			{
				object oWidth = ViewState["ImageWidth"];
				return (oWidth is int) ? (int)oWidth : 0;
			}
			set { ViewState["ImageWidth"] = value;}
		}

		/// <summary>
		/// Copies the properties of another Style object to this style.  Only non-empty properties are copied.
		/// </summary>
		/// <param name="s">The reference Style object to copy properties from.</param>
		public override void CopyFrom(Style s)
		{
			// The base copy is skipped for null, and the type test below is also false for null,
			// so a null argument leaves this style unchanged.
			if(s != null)
				base.CopyFrom(s);

			// A plain Style contributes only its base properties; the button-specific states are
			// copied only from another ButtonStyle.
			if(s is ButtonStyle)
			{
				ButtonStyle o = (ButtonStyle)s;
				// Testing the raw view state entry instead of the property means a value set
				// explicitly to its default, such as Color.Empty or 0, is still copied and
				// overrides this style.
				if(o.ViewState["MouseOverBorderColor"] != null)
					this.MouseOverBorderColor = o.MouseOverBorderColor;
				if(o.ViewState["MouseOverBackColor"] != null)
					this.MouseOverBackColor = o.MouseOverBackColor;
				if(o.ViewState["MouseOverBorderStyle"] != null)
					this.MouseOverBorderStyle = o.MouseOverBorderStyle;
				if(o.ViewState["Cursor"] != null)
					this.Cursor = o.Cursor;
				if(o.ViewState["MouseDownBorderColor"] != null)
					this.MouseDownBorderColor = o.MouseDownBorderColor;
				if(o.ViewState["MouseDownBackColor"] != null)
					this.MouseDownBackColor = o.MouseDownBackColor;
				if(o.ViewState["MouseDownBorderStyle"] != null)
					this.MouseDownBorderStyle = o.MouseDownBorderStyle;
				if(o.ViewState["MouseUpBorderColor"] != null)
					this.MouseUpBorderColor = o.MouseUpBorderColor;
				if(o.ViewState["MouseUpBackColor"] != null)
					this.MouseUpBackColor = o.MouseUpBackColor;
				if(o.ViewState["MouseUpBorderStyle"] != null)
					this.MouseUpBorderStyle = o.MouseUpBorderStyle;
				if(o.ViewState["ImageHeight"] != null) 
					this.ImageHeight = o.ImageHeight;
				if(o.ViewState["ImageWidth"] != null) 
					this.ImageWidth = o.ImageWidth;
			}
		}

		/// <summary>
		/// Resets the properties back to their defaults.  This actually deletes the corresponding items from the UIElement collection.
		/// </summary>
		public override void Reset()
		{
			// Reset removes keys so that later reads fall back to the getter defaults, unlike
			// Clear, which stores those default values.
			base.Reset();

			// Removing a key that is absent is harmless, so these null checks only avoid the call.
			if(ViewState["MouseOverBorderColor"] != null)
				ViewState.Remove("MouseOverBorderColor");
			if(ViewState["MouseOverBackColor"] != null)
				ViewState.Remove("MouseOverBackColor");
			if(ViewState["MouseOverBorderStyle"] != null)
				ViewState.Remove("MouseOverBorderStyle");
			if(ViewState["Cursor"] != null)
				ViewState.Remove("Cursor");
			if(ViewState["MouseDownBorderColor"] != null)
				ViewState.Remove("MouseDownBorderColor");
			if(ViewState["MouseDownBackColor"] != null)
				ViewState.Remove("MouseDownBackColor");
			if(ViewState["MouseDownBorderStyle"] != null)
				ViewState.Remove("MouseDownBorderStyle");
			if(ViewState["MouseUpBorderColor"] != null)
				ViewState.Remove("MouseUpBorderColor");
			if(ViewState["MouseUpBackColor"] != null)
				ViewState.Remove("MouseUpBackColor");
			if(ViewState["MouseUpBorderStyle"] != null)
				ViewState.Remove("MouseUpBorderStyle");
			if(ViewState["ImageHeight"] != null) 
				ViewState.Remove("ImageHeight");
			if(ViewState["ImageWidth"] != null) 
				ViewState.Remove("ImageWidth");
		}

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public override void Clear()
		{
			// Clear writes default values into view state instead of removing them, so the keys
			// stay present; a later CopyFrom from this style will then overwrite the target with
			// these empties.
			MouseDownBackColor = Color.Empty;
			MouseDownBorderColor = Color.Empty;
			MouseDownBorderStyle = BorderStyle.NotSet;
			MouseOverBackColor = Color.Empty;
			MouseOverBorderColor = Color.Empty;
			MouseOverBorderStyle = BorderStyle.NotSet;
			Cursor = Cursors.NotSet;
			MouseUpBackColor = Color.Empty;
			MouseUpBorderColor = Color.Empty;
			MouseUpBorderStyle = BorderStyle.NotSet;
			ImageHeight = 0;
			ImageWidth = 0;
			
			base.Clear();
		}

		/// <summary>
		/// Handpointer maps to the CSS value "pointer" and NotSet to an empty string, so no cursor
		/// attribute text is produced; every other member is emitted by its enum name as is.
		/// </summary>
		internal static string CursorToString(Cursors type)
		{
			if(type == Cursors.Handpointer)
				return "pointer";
			return type == Cursors.NotSet ? string.Empty : type.ToString();
		}
		
		/// <summary>
		/// Gets a value indicating whether this style does not contain an element (its table is empty).
		/// </summary>
		public override bool IsEmpty
		{
			get
			{
				// Because the getters return defaults, this is true both when nothing was ever set
				// and after Clear has stored default values.
				return base.IsEmpty && 
					MouseDownBackColor.IsEmpty &&
					MouseDownBorderColor.IsEmpty &&
					MouseDownBorderStyle == BorderStyle.NotSet &&
					MouseOverBackColor.IsEmpty &&
					MouseOverBorderColor.IsEmpty &&
					MouseOverBorderStyle == BorderStyle.NotSet &&
					Cursor == Cursors.NotSet &&
					MouseUpBackColor.IsEmpty &&
					MouseUpBorderColor.IsEmpty &&
					MouseUpBorderStyle == BorderStyle.NotSet &&
					ImageHeight == 0 &&
					ImageWidth == 0;
			}
		}
	}
}
