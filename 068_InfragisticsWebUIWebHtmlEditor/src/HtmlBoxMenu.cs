/*
 * Implements the right-click and toolbar drop-down menus of the HTML editor as a child control
 * that writes a hidden, absolutely positioned div holding a borderless table with one row per
 * item. Render0 resolves each style value in order: the menu's own property, then the owner
 * editor's MenuStyle, then a built-in default. It caches the results in the *Str fields, which
 * RenderInsTable and RenderItems then reuse. ValidateItems fills in default items once, chosen by
 * OwnerObject. Each later insert, remove or clear is appended to a ViewState log, and
 * LoadViewState replays that log over the defaults.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;
using System.ComponentModel.Design;
using System.Drawing.Design;



namespace Infragistics.WebUI.WebHtmlEditor
{	
	// Each menu is rendered as an HTML table, with one row for each menu item.
	// We should always expect the owner editor not to be null.
	
	/// <summary>
	/// The custom popup menus displayed when the user right-clicks in the Editor.
	/// The available popup menus are inserted by default.
	/// <seealso cref="MenuStyle">MenuStyle and SubMenuStyles</seealso>
	/// <seealso cref="BaseChildControl">BaseChildControl Properties</seealso>
	/// <seealso cref="MenuItems">MenuItems Collection</seealso>
	/// <seealso cref="OwnerEditor">OwnerEditor</seealso>
	/// </summary>
	/// 
	[
	ToolboxItem(false),
	ParseChildren(true,"Items"),
	PersistChildren(false)
	]
	public class HtmlBoxMenu : BaseChildControl
	{
        /// <summary>
        /// Created in the constructor with this menu as its owner, so it is never null after
        /// construction.
        /// </summary>
        HtmlBoxMenuItemCollection _Items;

        /// <summary>
        /// Selects the default item set in ValidateItems: a WebHtmlEditor gets the context-menu
        /// items, and a ToolbarMenuButton gets items chosen by its Type.
        /// </summary>
        internal object OwnerObject;		

        /// <summary>
		/// This flag indicates whether item actions are written into the state.
		/// This is useful when loading state or populating default items, since we don't want this 
		/// control to write into the state...
		/// </summary>
        bool _doNotWriteAction = false;
        /// <summary>
        /// 0 means defaults not yet checked. 1 means ValidateItems has started or found existing
        /// items, or a design-mode reset happened. 2 means the default items were fully added.
        /// </summary>
        int _itemsCreated = 0;

		/// <summary>
		/// These strings are written by Render0 and read afterwards by RenderInsTable and
		/// RenderItems, so Render0 must run first in each render pass.
		/// </summary>
		internal string MouseOverColorStr = String.Empty;
		internal string ImageColumnColorStr = String.Empty;
		internal string BackColorStr = String.Empty;
		internal string BorderColorStr = String.Empty;
		internal string BorderStyleStr = String.Empty;
		internal string BorderWidthStr = String.Empty;
		internal string FontNameStr = String.Empty;
		internal string FontSizeStr = String.Empty;
		internal string ForeColorStr = String.Empty;
		internal string HeightStr = String.Empty;
		internal string WidthStr = String.Empty;
		internal string CssStr = String.Empty;
		

		/// <summary>
		/// Creates a new instance of the HtmlBoxMenu class.
		/// </summary>
		internal HtmlBoxMenu()
		{
           _Items = new HtmlBoxMenuItemCollection(this);
        }
				
		/// <summary>
		/// Overrides the property DialogID. 
		/// If an ID is not defined, it tries to define one for some classes of the library which need this id.. otherwise returns String.Empty
		/// </summary>	
		public override string DialogID 
		{   
			get   
			{                   
                // An explicitly set ID always wins; the generated fallback below uses the current
                // tick count, so two reads can return different values.
                string dialogID = base.DialogID;
				if (dialogID.Length > 0)
					return dialogID;

                ToolbarMenuButton parent = this.Parent as ToolbarMenuButton;
                if (parent != null && (int)parent.Act >= 101)
                    return "_customdialog" + System.DateTime.Now.Ticks;

                return String.Empty;
			}  
		}


		/// <summary>
		/// Collection of HtmlBoxMenuItem objects that represent the items in a Popup Menu.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(MenuItems),typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_HtmlBoxMenu_P_Items")]
		public HtmlBoxMenuItemCollection Items
		{
			get
			{	
				// Lazy population happens only the first time, and only while the owner editor
				// reports isInit; otherwise the collection is returned as it stands, possibly
				// empty.
				if (this._itemsCreated == 0 && this.OwnerEditor != null && this.OwnerEditor.isInit)
				{
					this.ValidateItems();              
				}
	   
                return this._Items;
				
			}
		}

		/// <summary>
		/// The background color of the image column of the popup menu.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(System.Drawing.Color),"")]
		[LocalizedDescription("LD_HtmlBoxMenu_P_ImageColumnColor")]
		public Color ImageColumnColor
		{
			get
			{
				// Reading never forces a style object into existence and yields Color.Empty until
				// one exists; setting does create it, and the cast holds because
				// CreateControlStyle returns a MenuStyle.
				if (base.ControlStyleCreated)
					return ((MenuStyle)this.ControlStyle).ImageColumnColor;
				else
					return Color.Empty;
			}
			set
			{
			  ((MenuStyle)this.ControlStyle).ImageColumnColor = value;
			}
		}

		/// <summary>
		/// The background color to use when the user places the mouse over a 
		/// popup menu option.
		/// </summary>
		[LocalizedDescription("LD_HtmlBoxMenu_P_MouseOverColor")]
		[DefaultValue(typeof(System.Drawing.Color),"")]
		[NotifyParentProperty(true)]
		public Color MouseOverColor
		{
			get
			{
			  // Same lazy-read pattern as ImageColumnColor: no style object, no color.
			  if (base.ControlStyleCreated)
				return ((MenuStyle)this.ControlStyle).MouseOverColor;
			  else 
				return Color.Empty;
			}
			set
			{
				((MenuStyle)this.ControlStyle).MouseOverColor = value;
			}
		}

		
		protected override HtmlTextWriterTag TagKey 
		{
			get { return HtmlTextWriterTag.Td; }

		}

		protected override void Render(HtmlTextWriter writer)
		{
			WebHtmlEditor owner = this.OwnerEditor;
			// Nothing at all is written when there is no owner or the owner is in design mode.
			if (owner == null || owner.IsDesignMode)
				return;
            
			string did = this.DialogID;

			// A right-click menu placed directly under the editor always gets this fixed id,
			// overriding any DialogID.
			if (this.Parent is WebHtmlEditor 
				&& this.Act == ActionType.RightClick)
			{
				did = "iged_0_rcm";	            
			}
			
			if (did.Length > 0)
				writer.AddAttribute("id", did);

			// Both divs start invisible and out of the page flow.
			writer.AddStyleAttribute("visibility", "hidden");
			writer.AddStyleAttribute("position","absolute");
			writer.AddStyleAttribute("display", "none");            
			writer.RenderBeginTag(HtmlTextWriterTag.Div);

			this.Render0(writer, owner); // Render main menu
			writer.RenderEndTag();

			// A second div is written only when the parent is an InsertTable toolbar button.
			if (!(this.Parent is ToolbarMenuButton))
				return;

			if (((ToolbarMenuButton)this.Parent).Type != ToolbarMenuButtonType.InsertTable)
				return;
			
			// if we are getting here its because the current Control is inside a
			// insert table menu button toolbar button..
			writer.AddAttribute("id", "iged_0_ito");
			writer.AddStyleAttribute("visibility", "hidden");
			writer.AddStyleAttribute("position","absolute");
			writer.AddStyleAttribute("display", "none");            
			writer.RenderBeginTag(HtmlTextWriterTag.Div);

			// Must follow Render0, because RenderInsTable reuses the strings that Render0 has just
			// cached.
			this.RenderInsTable(writer, owner); // Render insert table submenu
			writer.RenderEndTag();
			return;		
			
		}

		/// <summary>
		/// Built-in defaults apply only when UseDefaultStyles is not None, and are switched off
		/// below as soon as any CSS class is present. For example, with no own color and no
		/// MenuStyle color, the image column gets "#EFEDDE" only while defaults is still true.
		/// </summary>
		private void Render0(HtmlTextWriter writer, WebHtmlEditor owner)
		{	
			MenuStyle ms = owner.MenuStyle;
			bool defaults = (owner.UseDefaultStyles != UseDefaultStyles.None);

			// Setting the style for the image column color (the one with margins and padding)
			this.ImageColumnColorStr = String.Empty;
			// Color.Transparent leaves the string empty, so no color is emitted for that column
			// rather than a transparent one.
			Color c = this.ImageColumnColor;
			if (c.IsEmpty)
				c = ms.ImageColumnColor;
			if (!c.IsEmpty)
			{
				if ( !c.Equals(Color.Transparent) )					
					this.ImageColumnColorStr = System.Drawing.ColorTranslator.ToHtml(c);				
			}
			else if (defaults)
			{				
				this.ImageColumnColorStr = "#EFEDDE";
			}
			

			// Setting the class style at the TABLE level			
			this.CssStr = ms.CssClass;			
			// The MenuStyle class comes first, then the menu's own class: "a" and "b" become "a
			// b".
			if (this.CssClass.Length > 0)
			{				
				if (this.CssStr.Length == 0)
					this.CssStr = this.CssClass;
				else
					this.CssStr = this.CssStr + " " + this.CssClass;
			}
			if (this.CssStr.Length > 0)
			{
				writer.AddAttribute("class", this.CssStr);
				defaults = false;
			}
			

			// Setting the style for the BODY			
			c = this.ForeColor;
			// Own ForeColor, then MenuStyle ForeColor, then black only when defaults are on; an
			// empty result writes no color.
			if (c.IsEmpty)
			{
				c = ms.ForeColor;
				if (defaults && c.IsEmpty)
				{
					c = Color.Black;
				}
			}
			this.ForeColorStr = c.IsEmpty ? String.Empty : System.Drawing.ColorTranslator.ToHtml(c);
			if (this.ForeColorStr.Length > 0)
				writer.AddStyleAttribute("color", this.ForeColorStr);
			
			
			

			this.BackColorStr = String.Empty;
			c = this.BackColor;
			if (c.IsEmpty)
			{
				// A MenuStyle back color is used as is; "white" is used only when neither color is
				// set and defaults are on.
				c = ms.BackColor;
				if (!c.IsEmpty)
				{	
					this.BackColorStr = System.Drawing.ColorTranslator.ToHtml(c);
				}
				else if (defaults)
				{
					this.BackColorStr = "white";
				}
			}				
			else
			{
				this.BackColorStr = System.Drawing.ColorTranslator.ToHtml(c);
			}
			if (this.BackColorStr.Length > 0) 
				writer.AddStyleAttribute("background-color", this.BackColorStr);
			
			


			this.BorderStyleStr = String.Empty;
			// The enum name is written as is, so BorderStyle.Solid becomes "Solid"; the default
			// branch writes "solid".
			BorderStyle bs = this.BorderStyle;
			if (bs == BorderStyle.NotSet)
			{
				bs = ms.BorderStyle;
				if (bs != BorderStyle.NotSet)
				{	
					this.BorderStyleStr = bs.ToString();
				}
				else if (defaults)
				{
					// Writer the style for the table						
					this.BorderStyleStr = "solid";
				}
			}				
			else
			{
				this.BorderStyleStr = bs.ToString();
			}
			if (this.BorderStyleStr.Length > 0) 
				writer.AddStyleAttribute("border-style", this.BorderStyleStr);
			
			

			// Starts non-empty, so border-color is always emitted. A Transparent color, or no
			// color anywhere with defaults off, both leave "#808080".
			this.BorderColorStr = "#808080";
			c = this.BorderColor;
			if (c.IsEmpty)
			{
				c = ms.BorderColor;
				if (!c.IsEmpty)
				{
					if ( !c.Equals(Color.Transparent) )
						this.BorderColorStr = System.Drawing.ColorTranslator.ToHtml(c);				
				}
				else if (defaults)
				{				
					this.BorderColorStr = "#8E8E8E";
				}
			}
			else if ( !c.Equals(Color.Transparent) )
			{				
				this.BorderColorStr = System.Drawing.ColorTranslator.ToHtml(c);				
			}			
			if (this.BorderColorStr.Length > 0) 
				writer.AddStyleAttribute("border-color", this.BorderColorStr);
			

			this.BorderWidthStr = String.Empty;
			// Units are formatted with the invariant culture, so a 1.5px width stays "1.5px"
			// whatever the server culture.
			Unit u = this.BorderWidth;
			if (u.IsEmpty)
			{
				u = ms.BorderWidth;
				if (!u.IsEmpty)
				{	
					this.BorderWidthStr = u.ToString(CultureInfo.InvariantCulture);					
				}
				else if (defaults)
				{
					// Writer the style for the table						
					this.BorderWidthStr = "1px";
				}
			}
			else
			{
				this.BorderWidthStr = u.ToString(CultureInfo.InvariantCulture);
			}
			if (this.BorderWidthStr.Length > 0) 
				writer.AddStyleAttribute("border-width", this.BorderWidthStr);
			
			
			// Width and height have no built-in default; they appear only if set on the menu or
			// its MenuStyle.
			this.WidthStr = String.Empty;
			u = this.Width;
			if (u.IsEmpty)
			{
				u = ms.Width;
				if (!u.IsEmpty) 
					this.WidthStr = u.ToString(CultureInfo.InvariantCulture);				
			}
			else
			{
				this.WidthStr = u.ToString(CultureInfo.InvariantCulture);
			}
			if (this.WidthStr.Length > 0) 
				writer.AddStyleAttribute("width", this.WidthStr);

			this.HeightStr = String.Empty;
			u = this.Height;
			if (u.IsEmpty)
			{
				u = ms.Height;
				if (!u.IsEmpty)
					this.HeightStr = u.ToString(CultureInfo.InvariantCulture);				
			}
			else
			{
				this.HeightStr = u.ToString(CultureInfo.InvariantCulture);
			}
			if (this.HeightStr.Length > 0) 
				writer.AddStyleAttribute("height", this.HeightStr);




			FontInfo fnt = this.Font;
			FontInfo fnt1 = ms.Font;

			// An own font name of any length wins outright; "sans-serif" is used only if both
			// names are empty and defaults are on.
			this.FontNameStr = fnt.Name;
			if (this.FontNameStr.Length == 0)
			{
				this.FontNameStr = fnt1.Name;
				if (defaults &&  this.FontNameStr.Length == 0)
				{
					this.FontNameStr = "sans-serif";
				}
			}
			if (this.FontNameStr.Length > 0)
				writer.AddStyleAttribute("font-family", this.FontNameStr);
			
			
			this.FontSizeStr = String.Empty;
			// Own size, then MenuStyle size, then "8pt" with defaults on.
			FontUnit fu = fnt.Size;
			if (fu.IsEmpty)
			{
				fu = fnt1.Size;
				if (!fu.IsEmpty)
				{	
					this.FontSizeStr = fu.ToString(CultureInfo.InvariantCulture);
				}
				else if (defaults)
				{
					this.FontSizeStr = "8pt";					
				}
			}
			else
			{
				this.FontSizeStr = fu.ToString(CultureInfo.InvariantCulture);
			}
			if (this.FontSizeStr.Length > 0) 
				writer.AddStyleAttribute("font-size", this.FontSizeStr);


			// Italic and bold are on if either font sets them; they cannot be turned off by the
			// menu when MenuStyle sets them.
			if (fnt.Italic || fnt1.Italic)
				writer.AddStyleAttribute("font-style", "italic");
			if (fnt.Bold || fnt1.Bold)
				writer.AddStyleAttribute("font-weight", "bold");			


			// Flags from either font are joined: underline plus strikeout gives "underline
			// line-through", and overline alone gives " overline".
			string dec = String.Empty;
			if (fnt.Underline || fnt1.Underline)
				dec = "underline";
			if (fnt.Overline || fnt1.Overline)
				dec = dec + " overline";
			if (fnt.Strikeout || fnt1.Strikeout)
				dec = dec + " line-through";
			if (dec.Length > 1)
				writer.AddStyleAttribute("text-decoration", dec);



			// Unlike the other colors, the hover fallback "#C1D2EE" applies whatever the defaults
			// flag says. Transparent leaves the string empty, which suppresses the sts attribute
			// in RenderItems.
			this.MouseOverColorStr = String.Empty;
			c = this.MouseOverColor;
			if (c.IsEmpty)
			{
				c = ms.MouseOverColor;
			}			
			if (c.IsEmpty)
			{
				this.MouseOverColorStr = "#C1D2EE";
			}
			else if ( !c.Equals(Color.Transparent) )
			{				
				this.MouseOverColorStr = System.Drawing.ColorTranslator.ToHtml(c);				
			}

			// Reading Items here can still trigger default population if it has not happened yet.
			this.RenderItems(writer, owner, this.Items.Count);
            
			return;

		}

		/// <summary>
		/// Writes MenuStyle attributes through Shared.AddStyleAttributes, then re-adds each cached
		/// value only where the menu's own property is empty. Bold and italic are added only when
		/// they come from MenuStyle and not from the menu's own font.
		/// </summary>
		private void RenderInsTable(HtmlTextWriter writer, WebHtmlEditor owner)
		{
			MenuStyle ms = owner.MenuStyle;

			Shared.AddStyleAttributes(writer, ms);

			if (this.CssStr.Length > 0)
				writer.AddAttribute("class", this.CssStr);
			


			Color c = this.ForeColor;
			if (c.IsEmpty && this.ForeColorStr.Length > 0)
				writer.AddStyleAttribute("color", this.ForeColorStr);
			
			
			c = this.BackColor;
			if (c.IsEmpty && this.BackColorStr.Length > 0)
				writer.AddStyleAttribute("background-color", this.BackColorStr);
			
			

			BorderStyle bs = this.BorderStyle;
			if (bs == BorderStyle.NotSet && this.BorderStyleStr.Length > 0) 
				writer.AddStyleAttribute("border-style", this.BorderStyleStr);

			
			c = this.BorderColor;
			// Written whenever the menu has no own border color, using the cached value, which is
			// never empty.
			if (c.IsEmpty)
				writer.AddStyleAttribute("border-color", this.BorderColorStr);			
			

			
			Unit u = this.BorderWidth;
			if (u.IsEmpty && this.BorderWidthStr.Length > 0) 
				writer.AddStyleAttribute("border-width", this.BorderWidthStr);
			
			
			
			u = this.Width;
			if (u.IsEmpty && this.WidthStr.Length > 0) 
				writer.AddStyleAttribute("width", this.WidthStr);
			

			u = this.Height;
			if (u.IsEmpty && this.HeightStr.Length > 0)
				writer.AddStyleAttribute("height", this.HeightStr);
			
			
			
			
			FontInfo fnt = this.Font;
			FontInfo fnt1 = ms.Font;

			if (fnt.Name.Length == 0 && this.FontNameStr.Length > 0)
				writer.AddStyleAttribute("font-family", this.FontNameStr);
			
			FontUnit fu = fnt.Size;
			if (fu.IsEmpty && this.FontSizeStr.Length > 0) 
				writer.AddStyleAttribute("font-size", this.FontSizeStr);
			
			

			if (!fnt.Italic && fnt1.Italic)
				writer.AddStyleAttribute("font-style", "italic");
			if (!fnt.Bold && fnt1.Bold)
				writer.AddStyleAttribute("font-weight", "bold");			


			string dec = String.Empty;
			if (fnt.Underline || fnt1.Underline)
				dec = "underline";
			if (fnt.Overline || fnt1.Overline)
				dec = dec + " overline";
			if (fnt.Strikeout || fnt1.Strikeout)
				dec = dec + " line-through";
			if (dec.Length > 1)
				writer.AddStyleAttribute("text-decoration", dec);





			// Renders at most the first item: 0 items gives 0, otherwise 1. With the default
			// InsertTable set, that item is the TableProperties item carrying the InsertTable
			// dialog. _Items is read directly, so no lazy population happens here.
			this.RenderItems(writer, owner, Math.Min(1, this._Items.Count));

			return;
		}

		/// <summary>
		/// iCount must not exceed _Items.Count.
		/// </summary>
		private void RenderItems(HtmlTextWriter writer, WebHtmlEditor owner, int iCount)
		{
			writer.AddAttribute("border", "0");
			writer.AddAttribute("cellpadding", "0");
			writer.AddAttribute("cellspacing", "0");
			

			// The hover color travels as the sts attribute on the table, and only when there is at
			// least one item to hover.
			if (iCount > 0  && this.MouseOverColorStr.Length > 0)
				writer.AddAttribute("sts", this.MouseOverColorStr);


			writer.RenderBeginTag(HtmlTextWriterTag.Table);

			for (int i = 0; i < iCount; i++)
			{
				// Entries that are not HtmlBoxMenuItem are skipped without producing a row.
				HtmlBoxMenuItem bmi = this._Items[i] as HtmlBoxMenuItem;
				if (bmi == null)
					continue;

				// Each item is given the owner editor just before rendering it inside its own tr.
				bmi.OwnerEditor = owner;
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				bmi.RenderControl(writer);
				writer.RenderEndTag();
			}
			
			writer.RenderEndTag();

			return;
		}		

		
        protected override System.Web.UI.WebControls.Style CreateControlStyle()
        {	  
            // The style stores its values in this control's ViewState, so style settings persist
            // with the control; it is also what makes the MenuStyle casts in the color properties
            // valid.
            return new MenuStyle(this.ViewState);
        }


		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{
			try
			{
				// In design mode under the editor, the item count is shown, e.g. "Items: 7". Any
				// exception while checking falls through to the base text.
				if (this.Parent is WebHtmlEditor && ((WebHtmlEditor)this.Parent).IsDesignMode && this._Items != null)
					return string.Format(CultureInfo.InvariantCulture, "Items: {0}", this._Items.Count);
			}
			catch (Exception)
			{
			}

			return base.ToString();
		}

		/// <summary>
		/// Ensures defaults exist, then returns the top-level item whose own search succeeds, not
		/// the nested match it found.
		/// </summary>
		public override BaseChildControl FindByKeyOrType(ActionType action, string key)
		{
			if (	this.Items == null)
				return null;
			
			this.ValidateItems();
			foreach (BaseChildControl c in this.Items)
			{
				if (c.FindByKeyOrType(action, key) != null)
					return c;
			}
			return null;
		}

		private HtmlBoxMenuItem AddItem(ActionType type, InternalDialogType dlgType)
		{
			// Index -1 appends to the end.
			HtmlBoxMenuItem item = this.CreateItem(type, dlgType);
			this.InsertItemAt(-1, item);
			return item;
		}

		private HtmlBoxMenuItem CreateItem(ActionType type, InternalDialogType dlgType)
		{
			HtmlBoxMenuItem item = null;

			HtmlBoxDialog hbd = null;
			// Only the three table dialog types get a dialog, always shown as an internal window
			// with a title bar; any other type yields an item with a null dialog.
			switch (dlgType)
			{	
				case InternalDialogType.InsertTable:
					hbd = new HtmlBoxDialog();
					hbd.InternalDialogType = InternalDialogType.InsertTable;
					hbd.Type = DialogType.InternalWindowWithTitlebar;
					break;
				case InternalDialogType.ModifyTable:
					hbd = new HtmlBoxDialog();
					hbd.InternalDialogType = InternalDialogType.ModifyTable;
					hbd.Type = DialogType.InternalWindowWithTitlebar;
					break;
				case InternalDialogType.CellProperties:
					hbd = new HtmlBoxDialog();
					hbd.InternalDialogType = InternalDialogType.CellProperties;
					hbd.Type = DialogType.InternalWindowWithTitlebar;
					break;
			}
			item = new HtmlBoxMenuItem(hbd, type);

			// The check runs after the item is built, so ActionType.None still throws and no item
			// is returned.
			if (type == ActionType.None)
				throw new Exception("ActionType not recognized to create HtmlBoxMenuItem");

			return item;
		}

		private void AddAction(string act, int index, HtmlBoxMenuItem item)
		{
			// Need to detect undo,redo operations in the editor so that we don't write into ViewState in those
			// cases (we want the item actions to be cumulative..
			if (this._doNotWriteAction || this.OwnerEditor == null || !this.OwnerEditor.IsTrackViewStateInternal())
				return;


			string s = this.ViewState["Acts"] as string;

			

			if (item != null)
			{

				// Insert entries hold the letter, the index plus one, the numeric action, the
				// numeric dialog type or an empty field, the text and the image name. Inserting at
				// the end (index -1) stores index 0, which replay turns back into -1.
				act =  string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}", act, '\u0004', index, '\u0004', (int) item.Act, '\u0004', item.Dialog != null ? ((int)item.Dialog.InternalDialogType).ToString(CultureInfo.InvariantCulture) : String.Empty, '\u0004', item.Text, '\u0004', item.ImageName);
			}
			else if (index >= 0)
			{
				// Remove entries hold only the letter and the index plus one. Clear is called with
				// -1 and null, so it is logged as the bare letter "c".
				act =  string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", act, '\u0004', index);
			}


			if (s == null)
				s =  String.Empty;			
			if (s.Length == 0)
				s = act;
			else
				s =  string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", s, '\u0005', act);  
			
			this.ViewState["Acts"] = s;
				

		}

		// add specified item to specified index of collection. If index == -1 or index invalid, add to end of collection
		internal int InsertItemAt(int index, HtmlBoxMenuItem item)
		{

			// A null item throws instead of being inserted.
			if (item == null)
				throw new ArgumentException("The passed type is not a HtmlBoxMenuItem");

			

			// if we were in design mode, and the items were already created, we need to clear them
			// before adding new items, so that they don't get added to the initial ones..
			if (this._itemsCreated == 2 && this.OwnerEditor != null && !this.OwnerEditor.isInit && this.OwnerEditor.IsDesignMode)
			{
				// Moving back to 1 means this reset clears the collection only once; later inserts
				// then add normally.
				this._itemsCreated = 1;				
				this._Items.ClearInternal();
			}

					
			// An item already in the collection is neither logged nor added again; its current
			// index is returned.
			int i = this._Items.IndexOf(item);
			if (i >= 0)
				return i;
			
			// Any index at or past the end is normalised to -1 before logging, so the log and the
			// collection agree on where the item went.
			if (index >= this._Items.Count)
				index = -1;
			this.AddAction("i", index + 1, item);

			// for insertion indexes outside the collection count should always be appended to end of collection
			this.Controls.Add(item);
			return this.Items.InsertItemInternal(index, item);
		}


		internal void RemoveItemAt(int index)
		{

			// Out-of-range indexes are ignored silently, and nothing is logged for them.
			if (index < 0 || index >= this.Items.Count)
				return;

			Control item = this.Items[index] as Control;
			

			if (item == null)
				return;
			this.Controls.Remove(item);

			this.Items.RemoveAtInternal(index);
			// Logged after removal with the index plus one, matching the format LoadViewState
			// expects.
			this.AddAction("r", index + 1, null);
			
		}

		internal void ClearItems()
		{

			// This clears every child control of the menu, not just the items.
			this.Controls.Clear();
			this.Items.ClearInternal();
			this.AddAction("c", -1, null);
		}

		internal void ValidateItems()
		{
			// Runs at most once. Setting the marker before adding stops the Items getter, reached
			// through InsertItemAt, from re-entering this method.
			if (this._itemsCreated != 0)
				return;

			this._itemsCreated = 1;
			// If we have at least one item, then just use what is available..

			if (this._Items != null && this._Items.Count > 0)
				return;

			
			// Logging is suppressed so the defaults are never written into the Acts log; only
			// later user changes are.
			this._doNotWriteAction = true;

          if (this.OwnerObject is WebHtmlEditor) 
			{


				// Regular operations (similar to context menus in browsers (IE 6.0))
				this.AddItem(ActionType.Cut, InternalDialogType.NotSet);
				this.AddItem(ActionType.Copy, InternalDialogType.NotSet);				
				this.AddItem(ActionType.Paste, InternalDialogType.NotSet);
				this.AddItem(ActionType.PasteHtml, InternalDialogType.NotSet);

				// Table operations
				this.AddItem(ActionType.CellProperties, InternalDialogType.CellProperties);
				this.AddItem(ActionType.TableProperties, InternalDialogType.ModifyTable);

				// Function for inserting images
				this.AddItem(ActionType.InsertImage, InternalDialogType.NotSet);
			}
			else if (this.OwnerObject is ToolbarMenuButton)
			{
				// Insert Table toolbar button
				switch (((ToolbarMenuButton)this.OwnerObject).Type)
				{
					// The first item uses the InsertTable dialog; it is the one RenderInsTable
					// shows in the separate submenu div.
					case ToolbarMenuButtonType.InsertTable:					
						this.AddItem(ActionType.TableProperties, InternalDialogType.InsertTable);
						this.AddItem(ActionType.InsertColumnRight, InternalDialogType.NotSet);
						this.AddItem(ActionType.InsertColumnLeft, InternalDialogType.NotSet);
						this.AddItem(ActionType.InsertRowAbove, InternalDialogType.NotSet);
						this.AddItem(ActionType.InsertRowBelow, InternalDialogType.NotSet);
						this.AddItem(ActionType.DeleteRow, InternalDialogType.NotSet);
						this.AddItem(ActionType.DeleteColumn, InternalDialogType.NotSet);
						
						this.AddItem(ActionType.IncreaseColspan, InternalDialogType.NotSet);
						this.AddItem(ActionType.DecreaseColspan, InternalDialogType.NotSet);
						this.AddItem(ActionType.IncreaseRowspan, InternalDialogType.NotSet);
						this.AddItem(ActionType.DecreaseRowspan, InternalDialogType.NotSet);
				
						this.AddItem(ActionType.CellProperties, InternalDialogType.CellProperties);
						// TableProperties and InsertTable are the same (a dialog displayed from the Insert Table
						// modal dialog
						this.AddItem(ActionType.TableProperties, InternalDialogType.ModifyTable);
					break;
					// Nine fixed zoom levels, in ascending order.
					case ToolbarMenuButtonType.Zoom:
						this.AddItem(ActionType.Zoom25, InternalDialogType.NotSet);
						this.AddItem(ActionType.Zoom50, InternalDialogType.NotSet);
						this.AddItem(ActionType.Zoom75, InternalDialogType.NotSet);
						this.AddItem(ActionType.Zoom100, InternalDialogType.NotSet);
						this.AddItem(ActionType.Zoom200, InternalDialogType.NotSet);
						this.AddItem(ActionType.Zoom300, InternalDialogType.NotSet);
						this.AddItem(ActionType.Zoom400, InternalDialogType.NotSet);
						this.AddItem(ActionType.Zoom500, InternalDialogType.NotSet);
						this.AddItem(ActionType.Zoom600, InternalDialogType.NotSet);
					 break;
					
				}
			}
				// Reached even when OwnerObject is neither type, leaving an empty collection
				// marked as created.
				this._doNotWriteAction = false;
				this._itemsCreated = 2;
		}


		protected override void LoadViewState(object state)
		{			
			// Base state must load first, because the Acts log is read from the restored
			// ViewState.
			base.LoadViewState(state);

			
			
			string s = this.ViewState["Acts"] as string;
			if (s == null || s.Length == 0)       
				return;

			// Defaults are created before replay because logged indexes refer to the collection
			// that includes them. For example, over the seven editor defaults, "r" with stored
			// index 1 removes index 0, the Cut item.
			this.ValidateItems();
			
			// Replayed operations must not be logged again, or the log would double on each
			// postback.
			this._doNotWriteAction = true;
			string[] ss = s.Split('\u0005');
			int index;

			foreach (string s1 in ss)
			{
				string[] ss1 = s1.Split('\u0004');

				// Only the first character of the first field selects the operation; any other
				// letter is skipped.
				switch (ss1[0][0])
				{
					case 'c':
						this.ClearItems();
						break;
					case 'r':
						index = int.Parse(ss1[1]) - 1;
						this.RemoveItemAt(index);
						break;
					case 'i':
						index = int.Parse(ss1[1]) - 1;

						// ADD A NEW ITEM TO THE COLLECTION
						int iType = int.Parse(ss1[2]);
						// An empty dialog field becomes 0, which CreateItem turns into an item
						// without a dialog unless 0 is one of the three table dialog types.
						int iDialogType = ss1[3].Length > 0 ? int.Parse(ss1[3]) : 0;

						HtmlBoxMenuItem hbmi = this.CreateItem((ActionType)iType, (InternalDialogType) iDialogType);
						// Text and image name come back from the fifth and sixth fields, as
						// written by AddAction.
						hbmi.Text = ss1[4];
						hbmi.ImageName = ss1[5];
						this.InsertItemAt(index, hbmi);
						break;
				
				}
				
			}
			this._doNotWriteAction = false;
		}
	}
}
