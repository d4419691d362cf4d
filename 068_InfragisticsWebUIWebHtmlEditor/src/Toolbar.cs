using System;
using System.Collections.Generic;
using System.Web.UI;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Web.UI.WebControls;
using System.Web.UI.Design.WebControls;
using Infragistics.WebUI.Shared;
using System.Globalization;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using System.Text;


namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	///  Toolbar is part of the WebHtmlEditor object. It is used to visually indicate action to perform on the text
	/// </summary>
	[ParseChildren(true, "Items")]
	[PersistChildren(false)]
	[ToolboxItem(false)]
	public class  Toolbar  : BaseChildControl
	{
		#region Private member variables
    
		private ToolbarItemCollection   _Items;

		// used for cloning, to prevent writing actions while loading viewstate
		private bool _doNotWriteAction		= false;
		// used to prevent regenerating Items every time
		//  0 indicates not initialized
		//  1 indicates initialized on loadviewstate (pretty much done)
		//  2 cretaed default toolbars
		private int _itemsCreated	= 0;

		#endregion
    
		#region Constructors

		/// <summary>
		/// Default Contructor
		/// </summary>
		internal Toolbar(WebHtmlEditor owner)
			:base(owner)
		{
			base.ID = "tb";

			this._Items = new ToolbarItemCollection(this, owner);
		}

		#endregion
    
		#region Public Properties

        /// <summary>
		/// The unique, machine-generated identification of the item.
		/// </summary>
		[DefaultValue("tb")]
		public override string ID
		{
			get
			{
				return base.ID;
			}
			set
			{
				base.ID = value;
			}
		}


		/// <summary>
		/// An identification of the item you define in your code.
		/// </summary>
		/// <seealso cref="Infragistics.WebUI.WebHtmlEditor.BaseChildControl.Key"/>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				base.Key = value;
			}
		}


		/// <summary>
		/// Collection of ToolbarItem to be clicked by user to invoke dialogs and action on the editor
		/// </summary>
		/// <seealso cref="Infragistics.WebUI.WebHtmlEditor.Toolbar.Layout"/>
		[LocalizedDescription("LD_Toolbar_P_Items")]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Shared.PropertyBuilderEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerDefaultProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolbarItemCollection Items
		{
			get
			{
				// if we are inside of designer, we recreate the items each time
				// so that we always re-render what is shown in the toolbar
				if (this._itemsCreated == 0 && this.OwnerEditor != null && this.OwnerEditor.isInit)
				{
					this.ValidateItems();
				}

				return this._Items;
			}
		}

		/// <summary>
		/// Uses a string to pass layout to and from WebHtmlEditor
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public string Layout
		{
			// Setting Layout replaces all items with the parsed list. _itemsCreated is set to 1
			// first so the Items getter does not create defaults that would be cleared at once.
			// Names are matched case-insensitively, so "bold,Separator" gives two items.
			set
			{
				// prevent regerating items if not rendering
				this._itemsCreated = 1;
				this.Items.Clear();

				// parse out the string
				string[] Values = value.Split(new char[]{','});
				ToolbarItemType toolbarItemType;
				BaseToolbarItem toolbarItem;
				foreach (string strItem in Values)
				{
					try
					{
						toolbarItemType = (ToolbarItemType) Enum.Parse(typeof(ToolbarItemType), strItem, true);
						toolbarItem = this.AddItem(toolbarItemType);
						if (toolbarItem != null && toolbarItem.OwnerEditor == null)
						{
							// need to set the owner editor for loading up the items from the string
							toolbarItem.OwnerEditor = this.OwnerEditor;
						}
					}
					catch(Exception)
					{
					}
				}

				this._itemsCreated = 2;
			}
			get
			{
				StringBuilder sb = new StringBuilder();
				
				foreach (BaseToolbarItem toolbarItem in this.Items)
				{
					// Add the , separator if there are items in there already
					if (sb.Length > 1)
						sb.Append(',');

					// Append the item enum as string
					sb.Append( toolbarItem.Act.ToString() );
				}
				return sb.ToString();
			}
		}


		/// <summary>
		/// URL for the image to use as a background for a full toolbar row
		/// </summary>
		/// <seealso cref="Infragistics.WebUI.WebHtmlEditor.WebHtmlEditor.UseDefaultStyles"/>
		/// <seealso cref="Infragistics.WebUI.WebHtmlEditor.Toolbar.BackgroundImage"/>
		[DefaultValue("")]
		[LocalizedDescription("LD_Toolbar_P_BackgroundImageForRow")]
		[NotifyParentProperty(true)]
		public string BackgroundImageForRow
		{
			get
			{
				object tmp = this.ViewState["BackgroundImageForRow"];
				if (!(tmp is string))
					return String.Empty;
				return (string) tmp;
			}
			set
			{
				this.ViewState["BackgroundImageForRow"] = value;
			}
		}


		/// <summary>
		/// URL for the image to use as a background for the full toolbar area
		/// </summary>
		/// <seealso cref="Infragistics.WebUI.WebHtmlEditor.WebHtmlEditor.UseDefaultStyles"/>
		/// <seealso cref="Infragistics.WebUI.WebHtmlEditor.Toolbar.BackgroundImageForRow"/>
		[LocalizedDescription("LD_Toolbar_P_BackgroundImage")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string BackgroundImage
		{
			get
			{
				object tmp = this.ViewState["BackgroundImage"];
				if (!(tmp is string))
					return String.Empty;
				return (string) tmp;
			}
			set
			{
				this.ViewState["BackgroundImage"] = value;
			}
		}
		#endregion Public Properties

		#region Private Methods

		// Added a method to create and insert a new item to the main Toolbar rather than
		// having do this explicitly.
		//
		/// <summary>
		/// Inserts a new ToolbarItem in the Toolbar's Items collection.
		/// </summary>
		/// <param name="type">The type of item to insert.</param>
		/// <returns>The item that was added.</returns>
		internal BaseToolbarItem AddItem(ToolbarItemType type)
		{
			BaseToolbarItem item = this.CreateItem(type);
			this.InsertItemAt(-1, item);
			return item;
		}

		private BaseToolbarItem CreateItem( ToolbarItemType type )
		{
			BaseToolbarItem item = null;

			switch( type )
			{
				case ToolbarItemType.TogglePositioning:
					item = new ToolbarButton(ToolbarButtonType.TogglePositioning);
					break;
				case ToolbarItemType.BringForward:
					item = new ToolbarButton(ToolbarButtonType.BringForward);
					break;
				case ToolbarItemType.SendBackward:
					item = new ToolbarButton(ToolbarButtonType.SendBackward);
					break;
				case ToolbarItemType.InsertFlash:
					item = new ToolbarUploadButton(ToolbarUploadButtonType.InsertFlash);
					break;
				case ToolbarItemType.InsertWindowsMedia:
					item = new ToolbarUploadButton(ToolbarUploadButtonType.InsertWindowsMedia);
					break;
				case ToolbarItemType.Zoom:
					item = new ToolbarMenuButton(ToolbarMenuButtonType.Zoom);
					break;
				case ToolbarItemType.PasteHtml:
					item = new ToolbarButton(ToolbarButtonType.PasteHtml);
					break;
				case ToolbarItemType.CleanWord:
					item = new ToolbarButton(ToolbarButtonType.CleanWord);
					break;
				case ToolbarItemType.WordCount:
					item = new ToolbarButton(ToolbarButtonType.WordCount);
					break;
				case ToolbarItemType.Space:
					item = new ToolbarText(ToolbarTextType.Space);
					break;
				case ToolbarItemType.Break:
					item = new ToolbarText(ToolbarTextType.Break);
					break;
				case ToolbarItemType.Tab:
					item = new ToolbarText(ToolbarTextType.Tab);
					break;
				case ToolbarItemType.JustifyFull:
					item = new ToolbarButton(ToolbarButtonType.JustifyFull);
					break;
				case ToolbarItemType.Bold:
					item = new ToolbarButton(ToolbarButtonType.Bold);
					break;
				case ToolbarItemType.JustifyCenter:
					item = new ToolbarButton(ToolbarButtonType.JustifyCenter);
					break;
				case ToolbarItemType.Copy:
					item = new ToolbarButton(ToolbarButtonType.Copy);
					break;
				case ToolbarItemType.Cut: 
					item = new ToolbarButton(ToolbarButtonType.Cut);
					break;
				case ToolbarItemType.DoubleSeparator:
					item = new ToolbarImage(ToolbarImageType.DoubleSeparator);
					break;
				case ToolbarItemType.FindReplace:
					item = new ToolbarDialogButton(ToolbarDialogButtonType.FindReplace, this.OwnerEditor);
					break;
				case ToolbarItemType.FontColor:
					item = new ToolbarDialogButton(ToolbarDialogButtonType.FontColor, this.OwnerEditor);
					break;
				case ToolbarItemType.FontName:
					item = new ToolbarDropDown(ToolbarDropDownType.FontName);
					break;
				case ToolbarItemType.FontFormatting:
					item = new ToolbarDropDown(ToolbarDropDownType.FontFormatting);
					break;
				case ToolbarItemType.FontHighlight:
					item = new ToolbarDialogButton(ToolbarDialogButtonType.FontHighlight, this.OwnerEditor);
					break;

				case ToolbarItemType.FontSize:
					item = new ToolbarDropDown(ToolbarDropDownType.FontSize);
					break;

				case ToolbarItemType.FontStyle:
					item = new ToolbarDropDown(ToolbarDropDownType.FontStyle);
					break;
				case ToolbarItemType.Help:
					item = new ToolbarDialogButton(ToolbarDialogButtonType.Help, this.OwnerEditor);
					break;
				case ToolbarItemType.Indent:
					item = new ToolbarButton(ToolbarButtonType.Indent);
					break;
				case ToolbarItemType.Insert:
					item = new ToolbarDropDown(ToolbarDropDownType.Insert);
					break;
				case ToolbarItemType.SpecialCharacter:
					item = new ToolbarDialogButton(ToolbarDialogButtonType.SpecialCharacter, this.OwnerEditor);
					break;
				case ToolbarItemType.InsertImage:
					item = new ToolbarUploadButton(ToolbarUploadButtonType.InsertImage);
					break;
				case ToolbarItemType.InsertLink:
					item = new ToolbarButton(ToolbarButtonType.InsertLink);
					break;
				case ToolbarItemType.InsertRule:
					item = new ToolbarDialogButton(ToolbarDialogButtonType.InsertRule, this.OwnerEditor);
					break;
				case ToolbarItemType.InsertBookmark:
					item = new ToolbarDialogButton(ToolbarDialogButtonType.InsertBookmark, this.OwnerEditor);
					break;
				case ToolbarItemType.InsertTable:
					item = new ToolbarMenuButton(ToolbarMenuButtonType.InsertTable);
					break;
				case ToolbarItemType.Italic:
					item = new ToolbarButton(ToolbarButtonType.Italic);
					break;

				case ToolbarItemType.JustifyLeft:
					item = new ToolbarButton(ToolbarButtonType.JustifyLeft);
					break;
				case ToolbarItemType.RowSeparator:
					item = new ToolbarImage(ToolbarImageType.RowSeparator);
					break;
				case ToolbarItemType.Open:
					item = new ToolbarUploadButton(ToolbarUploadButtonType.Open);
					break;
				case ToolbarItemType.Upload:
					item = new ToolbarUploadButton(ToolbarUploadButtonType.Upload);
					break;

				case ToolbarItemType.OrderedList:
					item = new ToolbarButton(ToolbarButtonType.OrderedList);
					break;

				case ToolbarItemType.Outdent:
					item = new ToolbarButton(ToolbarButtonType.Outdent);
					break;
				case ToolbarItemType.Paste:
					item = new ToolbarButton(ToolbarButtonType.Paste);
					break;
				case ToolbarItemType.Print:
					item = new ToolbarButton(ToolbarButtonType.Print);
					break;
				case ToolbarItemType.Preview:
					item = new ToolbarButton(ToolbarButtonType.Preview);
					break;
				case ToolbarItemType.Redo:
					item = new ToolbarButton(ToolbarButtonType.Redo);
					break;
				case ToolbarItemType.RemoveLink:
					item = new ToolbarButton(ToolbarButtonType.RemoveLink);
					break;
				case ToolbarItemType.JustifyRight:
					item = new ToolbarButton(ToolbarButtonType.JustifyRight);
					break;
				case ToolbarItemType.Save:
					item = new ToolbarButton(ToolbarButtonType.Save);
					break;
				case ToolbarItemType.Separator:
					item = new ToolbarImage(ToolbarImageType.Separator);
					break;
				case ToolbarItemType.Strikethrough:
					item = new ToolbarButton(ToolbarButtonType.Strikethrough);
					break;
				case ToolbarItemType.Subscript: 
					item = new ToolbarButton(ToolbarButtonType.Subscript);
					break;
				case ToolbarItemType.Superscript:
					item = new ToolbarButton(ToolbarButtonType.Superscript);
					break;
				case ToolbarItemType.ToggleBorders:
					item = new ToolbarButton(ToolbarButtonType.ToggleBorders);
					break;
				case ToolbarItemType.Underline:
					item = new ToolbarButton(ToolbarButtonType.Underline);
					break;
				case ToolbarItemType.Undo:
					item = new ToolbarButton(ToolbarButtonType.Undo);
					break;
				case ToolbarItemType.UnorderedList:
					item = new ToolbarButton(ToolbarButtonType.UnorderedList);
					break;
				case ToolbarItemType.SpellCheck:
					item = new ToolbarButton(ToolbarButtonType.SpellCheck);
					break;
					// Pluggable Toolbar
				case ToolbarItemType.CustomButton:
					item = new ToolbarButton(ToolbarButtonType.Custom);
					break;
				case ToolbarItemType.CustomDialogButton:
					item = new ToolbarDialogButton(ToolbarDialogButtonType.Custom, this.OwnerEditor);
					break;
				case ToolbarItemType.CustomDropDown:
					item = new ToolbarDropDown(ToolbarDropDownType.Custom);
					break;
				case ToolbarItemType.CustomImage:
					item = new ToolbarImage(ToolbarImageType.Custom);
					break;
				case ToolbarItemType.CustomMenuButton:
					item = new ToolbarMenuButton(ToolbarMenuButtonType.Custom);
					break;
				case ToolbarItemType.CustomText:
					item = new ToolbarText(ToolbarTextType.Custom);
					break;

				default:
					throw new Exception("ToolbarItemType not recognized");
			}

			return item;
		}
		#endregion

		#region Protected Properties
		/// <summary>
		/// Protected virtual property
		/// </summary>
		protected override HtmlTextWriterTag TagKey
		{
			get
			{
				return HtmlTextWriterTag.Table;
			}
		}

		#endregion
    
		#region Overrides
		/// <summary>
		/// Override AddAttributesToRender
		/// </summary>
		/// <param name="writer"></param>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);

			WebHtmlEditor owner = this.OwnerEditor;
			if (owner == null)
			{
				return;
			}

			String strNormal = this.BackgroundImage;
			if (strNormal.Length == 0 && owner.UseDefaultStyles == UseDefaultStyles.BackgroundImages)
				strNormal = "backimagetoolbar.gif";

			// Values of two characters or fewer are treated as no image, so only a real file name
			// leads to a url(...) style.
			if (strNormal.Length > 2)
			{
				strNormal = string.Format(CultureInfo.InvariantCulture, "url({0})", owner.ImageUrl(strNormal, null, ImgState.normal, string.Empty));
				writer.AddStyleAttribute( HtmlTextWriterStyle.BackgroundImage, strNormal );
			}

			writer.AddAttribute( HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute( HtmlTextWriterAttribute.Cellspacing, "0");
			// Added the width if empty
			if (this.Width.IsEmpty)
			{
				writer.AddAttribute( HtmlTextWriterAttribute.Width, "100%");
			}
				
			writer.AddAttribute( HtmlTextWriterAttribute.Border, "0" );
		}

		/// <summary>
		/// Override RenderContents
		/// </summary>
		/// <param name="writer"></param>
		protected override void RenderContents( HtmlTextWriter writer )
		{
			string strRow = this.BackgroundImageForRow;
			// This dereferences OwnerEditor without the null check that AddAttributesToRender has,
			// so rendering requires an owner editor.
			if (strRow.Length == 0 && this.OwnerEditor.UseDefaultStyles == UseDefaultStyles.BackgroundImages)
				strRow = "backimagerow.gif";

			if (strRow.Length > 2)
				strRow = string.Format(CultureInfo.InvariantCulture, "url({0})", this.OwnerEditor.ImageUrl(strRow, null, ImgState.normal, string.Empty));
			else
				strRow = null;

			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			writer.AddAttribute( HtmlTextWriterAttribute.Border, "0" );
			writer.AddAttribute( HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute( HtmlTextWriterAttribute.Cellspacing, "0");
			// Added the width if empty
			writer.AddAttribute(HtmlTextWriterAttribute.Width, this.Width.IsEmpty ? "100%" : this.Width.ToString(CultureInfo.InvariantCulture));

			writer.RenderBeginTag(HtmlTextWriterTag.Table);// Outer border container

			// border container row
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			if (strRow != null)
				writer.AddStyleAttribute( HtmlTextWriterStyle.BackgroundImage, strRow );

			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			writer.AddAttribute( HtmlTextWriterAttribute.Border, "0" );
			writer.AddAttribute( HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute( HtmlTextWriterAttribute.Cellspacing, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);

			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			writer.AddAttribute( HtmlTextWriterAttribute.Border, "0" );
			writer.AddAttribute( HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute( HtmlTextWriterAttribute.Cellspacing, "1");

			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			foreach(BaseToolbarItem toolbarItem in this._Items)
			{
				// RowSeparator and Break end the current row: four end tags close the inner table,
				// and four more close the middle table and the outer container cell. The item is
				// then rendered alone in a full-width row, and a fresh row with the same nesting
				// is opened, so all later items stay balanced.
				if ((toolbarItem is ToolbarImage && ((ToolbarImage)toolbarItem).Type == ToolbarImageType.RowSeparator)
					||
					(toolbarItem is ToolbarText && ((ToolbarText)toolbarItem).Type == ToolbarTextType.Break))
				{
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.RenderEndTag();
					writer.RenderEndTag();
					writer.RenderEndTag();
					writer.RenderEndTag();

					writer.RenderEndTag();
					writer.RenderEndTag();
					writer.RenderEndTag();
					writer.RenderEndTag();

					writer.RenderBeginTag(HtmlTextWriterTag.Tr);

					// A RowSeparator row is forced to 1 pixel high; a Break row keeps its natural
					// height.
					if (toolbarItem is ToolbarImage && ((ToolbarImage)toolbarItem).Type == ToolbarImageType.RowSeparator)
						writer.AddAttribute(HtmlTextWriterAttribute.Height, "1");

					// To set the item to 100% of the toolbar
					writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
					writer.RenderBeginTag(HtmlTextWriterTag.Td);

					toolbarItem.RenderControl(writer);

					writer.RenderEndTag(); // </td>
					writer.RenderEndTag(); // </tr>

					writer.RenderBeginTag(HtmlTextWriterTag.Tr);

					if (strRow != null)
						writer.AddStyleAttribute( HtmlTextWriterStyle.BackgroundImage, strRow );

					writer.RenderBeginTag(HtmlTextWriterTag.Td);

					writer.AddAttribute( HtmlTextWriterAttribute.Border, "0" );
					writer.AddAttribute( HtmlTextWriterAttribute.Cellpadding, "0");
					writer.AddAttribute( HtmlTextWriterAttribute.Cellspacing, "0");
					writer.RenderBeginTag(HtmlTextWriterTag.Table);

					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					writer.RenderBeginTag(HtmlTextWriterTag.Td);

					writer.AddAttribute( HtmlTextWriterAttribute.Border, "0" );
					writer.AddAttribute( HtmlTextWriterAttribute.Cellpadding, "0");
					writer.AddAttribute( HtmlTextWriterAttribute.Cellspacing, "1");

					writer.RenderBeginTag(HtmlTextWriterTag.Table);
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				}
				else if (toolbarItem is BaseToolbarButton)
				{
					toolbarItem.RenderControl(writer);
				}
				else 
				{
					writer.Write("<td>");
					toolbarItem.RenderControl(writer);
					writer.Write("</td>");
				}
			}

			// These ten end tags close what the method opened: inner table, outer container, the
			// first row and cell, and the table opened at the start.
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		#endregion
    
		#region Actions

		private void AddAction(string act, int index, BaseToolbarItem item)
		{
			// do not write actions while we clone membersb
			if ( this._doNotWriteAction || this.OwnerEditor == null || !this.OwnerEditor.IsTrackViewStateInternal() || this.OwnerEditor.IsDesignMode )
			{
				return;
			}

			string acts = this.ViewState["Acts"] as string;
			if (item != null)
				act = item.SaveItemViewState(act, index);
			else if (index >= 0)
				act = string.Format(CultureInfo.InvariantCulture,"{0}\x04{1}", act, index);
			
			if (acts == null)
				acts = string.Empty;

			if(acts.Length == 0)
				acts = act;
			else
				acts = string.Format(CultureInfo.InvariantCulture, "{0}\x05{1}", acts, act);

			this.ViewState["Acts"] = acts;
		}

		#endregion

		#region Item helper methods
		internal int InsertItemAt(int index, BaseToolbarItem item)
		{
			// A null item is rejected here. Items produced by CreateItem are never null because
			// unknown types throw there.
			if (item == null)
				throw new ArgumentException("The passed type is not a BaseToolbarItem, and does not derive from BaseToolbarItem");

			// if we are inside of designer, we recreate the items each time
			// so that we always re-render what is shown in the toolbar
			if ( this._itemsCreated == 2 && OwnerEditor != null && !OwnerEditor.isInit && OwnerEditor.IsDesignMode)
			{
				this._itemsCreated = 1;
				this._Items.ClearInternal();
			}

			int oldIndex = -1;
			// Inserting an item that is already present returns its current position and records
			// no action, so duplicates never enter the collection.
			if ((oldIndex = this._Items.IndexOf(item)) >= 0)
			{
				return oldIndex;
			}

			// An index at or past the end is treated as an append. For example, index 5 with 5
			// items becomes -1.
			if (index >= this._Items.Count)
				index = -1;

			// The index is shifted by one so that -1 (append) is written as 0, and a non-negative
			// value always reaches the log. This call goes before Controls.Add and the item
			// tracking step, so the insert action precedes anything the item records once it
			// tracks.
			this.AddAction("i",	index+1, item);

			Controls.Add(item);

			// Children added after tracking has begun must track as well, or their later changes
			// would not be saved in view state.
			if (this.IsTrackingViewState)
			{
				item.TrackViewStateInternal();
			}

			return this.Items.InsertItemInternal(index, item);
		}

		internal void RemoveItemAt(int index)
		{
			if (index < 0 || index >= this.Items.Count )
				return;
			Control control = this.Items[index] as Control;

			if (control == null)
				return;

			this.Controls.Remove(control);

			this.Items.RemoveAtInternal(index);

			this.AddAction("r", index+1, null);
		}

		internal void ClearItems()
		{
			this.Controls.Clear();
			this.Items.ClearInternal();

			this.AddAction("c", -1, null);
		}
		#endregion
    
		#region items creator
		/// <summary>
		/// Builds the default toolbar once. _itemsCreated is set to 1 before the early return, so a
		/// non-empty collection (for example one filled from markup) is kept and no defaults are
		/// added later.
		/// </summary>
		internal void ValidateItems()
		{
			if (this._itemsCreated != 0)
				return;
			this._itemsCreated = 1;

			if (this._Items != null && this._Items.Count > 0)
				return;
			
			// The defaults must not go into the "Acts" log; they are recreated on every request,
			// and logging them would add them twice on replay.
			this._doNotWriteAction = true;

			this.AddItem(ToolbarItemType.DoubleSeparator);

			// Row 1, 1st  set
			this.AddItem(ToolbarItemType.Bold);
			this.AddItem(ToolbarItemType.Italic);
			this.AddItem(ToolbarItemType.Underline);
			this.AddItem(ToolbarItemType.Strikethrough);
			this.AddItem(ToolbarItemType.Separator);
			this.AddItem(ToolbarItemType.Subscript);
			this.AddItem(ToolbarItemType.Superscript);
			this.AddItem(ToolbarItemType.Separator);

			// Row 1, 2nd set
			this.AddItem(ToolbarItemType.Cut);
			this.AddItem(ToolbarItemType.Copy);
			this.AddItem(ToolbarItemType.Paste);
			this.AddItem(ToolbarItemType.Separator);
			this.AddItem(ToolbarItemType.Undo);
			this.AddItem(ToolbarItemType.Redo);
			this.AddItem(ToolbarItemType.Separator);

			// Row 1, 3rd Set
			this.AddItem(ToolbarItemType.JustifyLeft);
			this.AddItem(ToolbarItemType.JustifyCenter);
			this.AddItem(ToolbarItemType.JustifyRight);
			this.AddItem(ToolbarItemType.JustifyFull);
			this.AddItem(ToolbarItemType.Separator);

			// Row 1, 4thset
			this.AddItem(ToolbarItemType.Indent);
			this.AddItem(ToolbarItemType.Outdent);
			this.AddItem(ToolbarItemType.Separator);

			// Row 1, 5th set
			this.AddItem(ToolbarItemType.UnorderedList);
			this.AddItem(ToolbarItemType.OrderedList);
			this.AddItem(ToolbarItemType.Separator);

			// Row 1, 6th
			this.AddItem(ToolbarItemType.InsertRule);
			this.AddItem(ToolbarItemType.RowSeparator);

			// Row 2
			this.AddItem(ToolbarItemType.DoubleSeparator);
			this.AddItem(ToolbarItemType.FontColor);
			this.AddItem(ToolbarItemType.FontHighlight);
			this.AddItem(ToolbarItemType.SpecialCharacter);
			this.AddItem(ToolbarItemType.InsertTable);
			this.AddItem(ToolbarItemType.ToggleBorders);
			this.AddItem(ToolbarItemType.Separator);
			this.AddItem(ToolbarItemType.InsertLink);
			this.AddItem(ToolbarItemType.RemoveLink);
			this.AddItem(ToolbarItemType.Separator);
			this.AddItem(ToolbarItemType.Save);
			this.AddItem(ToolbarItemType.Open);
			this.AddItem(ToolbarItemType.Preview);
			this.AddItem(ToolbarItemType.Separator);
			this.AddItem(ToolbarItemType.FindReplace);
			this.AddItem(ToolbarItemType.InsertBookmark);
			this.AddItem(ToolbarItemType.InsertImage);
			this.AddItem(ToolbarItemType.InsertFlash);
			this.AddItem(ToolbarItemType.InsertWindowsMedia);

			this.AddItem(ToolbarItemType.Help);
			this.AddItem(ToolbarItemType.CleanWord);
			this.AddItem(ToolbarItemType.WordCount);
			this.AddItem(ToolbarItemType.PasteHtml);
			this.AddItem(ToolbarItemType.Zoom);
			this.AddItem(ToolbarItemType.TogglePositioning);
			this.AddItem(ToolbarItemType.BringForward);
			this.AddItem(ToolbarItemType.SendBackward);

			// Row 3
			this.AddItem(ToolbarItemType.RowSeparator);
			this.AddItem(ToolbarItemType.DoubleSeparator);
			this.AddItem(ToolbarItemType.FontName);
			this.AddItem(ToolbarItemType.FontSize);
			this.AddItem(ToolbarItemType.FontFormatting);
			this.AddItem(ToolbarItemType.FontStyle);
			// Insert is the only default item whose own entries are filled in here. It is cast
			// with "as", so any other item type leaves it unfilled.
			ToolbarDropDown drpdwn = this.AddItem(ToolbarItemType.Insert) as ToolbarDropDown;
			if (drpdwn != null)
				drpdwn.ValidateItems();

			this._doNotWriteAction = false;

			this._itemsCreated = 2;
		}
		#endregion

		#region PersistenceNodes

		/// <summary>
		/// Sink actions and load them up into children controls
		/// </summary>
		/// <param name="state"></param>
		protected override void LoadViewState(object state)
		{
			base.LoadViewState(state);


			// we already have our children loaded up by viewstate
			// loading of base, so nothing else to do - 
			string acts = this.ViewState["Acts"] as string;

			if (acts == null || acts.Length == 0)
				return;

			// The defaults must exist before replay, because recorded indexes refer to positions
			// in the list as it stood when each action was written.
			this.ValidateItems();

			// The replayed calls go through ClearItems, RemoveItemAt and InsertItemAt, which would
			// append the same actions to "Acts" again. The flag suppresses that so the log does
			// not double on every postback.
			this._doNotWriteAction = true;

			// "Acts" holds every item change since tracking began, joined by \x05; each entry's
			// fields are joined by \x04. Entries replay in the order they were recorded, so a
			// clear followed by inserts rebuilds the list exactly as it was left.
			string[] posts = acts.Split('\x05');
			string[] anEntrance;
			int case1Index;
			BaseToolbarItem toolbarItem;

			foreach (string post in posts)
			{
				anEntrance = post.Split('\x04');
				// An empty entry (from an empty "Acts" segment) would make anEntrance[0][0] throw
				// IndexOutOfRangeException. Any code letter other than 'c', 'r' or 'i' is skipped
				// without effect.
				switch (anEntrance[0][0])
				{
					case 'c':
						this.ClearItems();
						break;
					case 'r':
						// Removals are stored as index+1, so "r\x043" removes the item at position
						// 2.
						case1Index = int.Parse(anEntrance[1]);
						this.RemoveItemAt(case1Index - 1);
						break;
					case 'i':
						// Field 1 holds the position plus one and field 2 holds the numeric
						// ToolbarItemType. The item's own fields come from its SaveItemViewState
						// and are read back by LoadItemViewState.
						case1Index = int.Parse(anEntrance[2]);
						toolbarItem = this.CreateItem((ToolbarItemType) case1Index);
						toolbarItem.LoadItemViewState(anEntrance);
						// The stored position was index+1, so an append recorded as index -1 came
						// back as 0; subtracting one restores -1.
						this.InsertItemAt(int.Parse(anEntrance[1])-1, toolbarItem);
						break;
				}
			}

			this._doNotWriteAction = false;
		}

		/// <summary>
		/// Create style necessary for the toolbar
		/// </summary>
		/// <returns></returns>
		protected override Style CreateControlStyle()
		{
			// The style shares the toolbar's ViewState, so style settings are saved together with
			// the toolbar's other state.
			return new BaseStyle(this.ViewState);
		}
		#endregion
    
		#region ToString
		/// <summary>
		/// Overridden, provides basic debugging information about the toolbar.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			try
			{
				// Item counts are reported only for design-time display; anywhere else, or on any
				// exception, the result is an empty string.
				if ( this.Parent is WebHtmlEditor && ((WebHtmlEditor)this.Parent).IsDesignMode && this._Items != null )
					return string.Format(CultureInfo.InvariantCulture,"Items: {0}", this._Items.Count);
			}
			catch(Exception)
			{
			}
			return string.Empty;
		}
        #endregion

		#region Find by key or type

		/// <summary>
		/// Finds the child control that matches the action and key/type
		/// specified.
		/// </summary>
		/// <param name="action">The action to check</param>
		/// <param name="key">The key </param>
		/// <returns>The child control that matches</returns>
		public override BaseChildControl FindByKeyOrType(ActionType action, string key)
		{
			// We need to make sure we have validated 
			// the items so that we include the toolbar 
			// buttons in the collection generated so 
			// that we can find items like the CharMap
			// charmap.bsc action.
			//
			this.ValidateItems();

			// A match on the toolbar itself returns the toolbar; otherwise the first child that
			// matches is returned, in item order.
			if (base.FindByKeyOrType(action, key) != null)
				return this;

			if (this.Items != null)
			{
				foreach(BaseChildControl item in this.Items)
				{
					if (item.FindByKeyOrType(action, key) != null)
						return item;
				}
			}

			return null;
		}
		#endregion Find by key or type

		
		// When tracking begins and we are going to save viewstate,
		// we will have them track if we are currently tracking
		// viewstate
		//
		// <b>note to self: it is important that base.TrackViewState be called AFTER 
		// we tracks our viewstate because all nodes need to insert actions necessary
		// to insert themselves first, and them base.TrackViewState will cause all kids
		// to save their viewstate, and so our actions will be affecting theirs.</b>
		//
		protected override void TrackViewState()
		{
			// Existing children start tracking only after the toolbar does, so actions they record
			// come after the toolbar's own insert actions.
			base.TrackViewState();
			if (this._Items != null)
				foreach(BaseChildControl child in this._Items)
					child.TrackViewStateInternal();
		}
	}
}
