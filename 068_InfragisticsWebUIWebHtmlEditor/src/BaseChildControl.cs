using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using Infragistics.Shared;
using System.Drawing;


namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// Provides the base implementation of the <see cref="UltraWebHtmlEditor"/> child controls
	/// </summary>
	[ToolboxItem(false)]
	public class BaseChildControl : WebControl, INamingContainer
	{
		#region private variables
		private WebHtmlEditor		_ownerEditor;
		internal string _dialogID = string.Empty;
		#endregion //private variables

		#region constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseChildControl"/> class.
		/// </summary>
		public BaseChildControl()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseChildControl"/> class.
		/// </summary>
		/// <param name="owner">Editor, that owns this collection</param>
		internal BaseChildControl(WebHtmlEditor owner)
		{
			_ownerEditor = owner;
		}
		#endregion //constructors

		#region public properties
		/// <summary>
		/// Gets/sets the key to identify this item for
		/// javascript use and to locate it easily
		/// in the <see cref="WebHtmlEditor.ControlItems"/>
		/// collection
		/// </summary>
		[LocalizedDescription("LD_BaseChildControl_P_Key")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		public virtual string Key
		{
			get
			{
				// A missing or non-string entry reads as empty, so Key never returns null.
				object o = this.ViewState["Key"];
				return o is string ? (string)o : string.Empty;
			}
			set
			{
				this.ViewState["Key"] = value;
			}
		}

		/// <summary>
		/// Returns timestamped string identifier of this control
		/// </summary>
		/// <remarks>
		/// <para class="body">If <see cref="Key"/> is specified, it will be returned, otherwise <see cref="Act"/> name will be returned</para>
		/// <para class="note"><b>Please Note:</b> This property currently does not return a timestamp, this functionality will be available with the improvements to Undo/Redo</para>
		/// </remarks>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string ActName
		{
			get
			{
				string key = this.Key;
				// Falls back to the action name, so two unkeyed controls with the same Act share
				// one ActName.
				return key.Length > 0 ? key : this.Act.ToString();
			}
		}

		/// <summary>
		/// Gets/sets sorage type of the editor option
		/// </summary>
		[Browsable(false)]
		[DefaultValue(ActionType.None)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ActionType Act
		{
			get
			{
				// Page state may hold the value boxed as an int rather than the enum, so both
				// forms are accepted; anything else reads as None.
				object o = this.ViewState["Act"];
				if (o is ActionType)
					return (ActionType)o;
				if (o is int)
					return (ActionType)(int)o;
				return ActionType.None;
			}
			set
			{
				this.ViewState["Act"] = value;
			}
		}

		/// <summary>
		/// Gets the ID of child item used for passing data
		/// to the popup dialog.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string DialogID
		{
			get { return this._dialogID; }
		}
		#endregion // public properties

		#region public properties, lifted from WebControl 
		////////// ---------ONLY EXISTS TO USE CUSTOM NOTIFY PARENT PROPERTY ATTRIBUTES

		/// <summary />
		[NotifyParentProperty(true)]
		public override System.Drawing.Color BackColor
		{
			get
			{
				try
				{
					// Any exception from the base getter is swallowed and an empty color is
					// returned, so reading this property never throws.
					return base.BackColor;
				}
				catch (Exception)
				{
				}

				return Color.Empty;
			}
			set
			{
				base.BackColor = value;
			}
		}

		/// <summary />
		[NotifyParentProperty(true)]
		public override System.Drawing.Color BorderColor
		{
			get
			{
				try
				{
					return base.BorderColor;
				}
				catch (Exception)
				{
				}

				return Color.Empty;
			}
			set
			{
				base.BorderColor = value;
			}
		}

		/// <summary />
		[NotifyParentProperty(true)]
		public override BorderStyle BorderStyle
		{
			get
			{
				return base.BorderStyle;
			}
			set
			{
				base.BorderStyle = value;
			}
		}

		/// <summary />
		[NotifyParentProperty(true)]
		public override System.Web.UI.WebControls.Unit BorderWidth
		{
			get
			{
				return base.BorderWidth;
			}
			set
			{
				base.BorderWidth = value;
			}
		}

		/// <summary />
		[NotifyParentProperty(true)]
		public override String CssClass
		{
			get
			{
				return base.CssClass;
			}
			set
			{
				base.CssClass = value;
			}
		}

		/// <summary />
		[NotifyParentProperty(true)]
		public override FontInfo Font
		{
			get
			{
				return base.Font;
			}
		}

		/// <summary />
		[NotifyParentProperty(true)]
		public override System.Drawing.Color ForeColor
		{
			get
			{
				try
				{
					return base.ForeColor;
				}
				catch (Exception)
				{
				}

				return Color.Empty;
			}
			set
			{
				base.ForeColor = value;
			}
		}

		/// <summary />
		[NotifyParentProperty(true)]
		public override System.Web.UI.WebControls.Unit Height
		{
			get
			{
				// As with the colors, a failing base getter yields an empty unit instead of an
				// exception.
				try
				{
					return base.Height;
				}
				catch (Exception)
				{
				}

				return Unit.Empty;
			}
			set
			{
				base.Height = value;
			}
		}

		/// <summary />
		[NotifyParentProperty(true)]
		public override System.Web.UI.WebControls.Unit Width
		{
			get
			{
				try
				{
					return base.Width;
				}
				catch (Exception)
				{
				}

				return Unit.Empty;
			}
			set
			{
				base.Width = value;
			}
		}

		/// <summary />
		[NotifyParentProperty(true)]
		public override bool Enabled
		{
			get { return base.Enabled; }
			set
			{
				base.Enabled = value;
			}
		}

		/// <summary />
		[NotifyParentProperty(true)]
		public override string ToolTip
		{
			get
			{
				return base.ToolTip;
			}
			set
			{
				base.ToolTip = value;
			}
		}


		#region unsupported properties
		/// <summary>
		/// Gets a value indicating if this control is visible or not
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Visible
		{
			get
			{
				// Ensure we always return true in design mode
				WebHtmlEditor editor = this.OwnerEditor;
				// A control with no owner, or one shown in design mode, always reports visible;
				// otherwise it follows the owner's visibility.
				if ( editor == null ||
					editor.IsDesignMode ||
					editor.Visible )
					return true;

				return false;
			}

			// Assignments are ignored, so visibility can only be controlled through the owner
			// editor.
			set { }
		}

		/// <summary>
		/// Gets/sets the ID of this control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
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
		/// Gets/sets the access key that allows you to quickly navigate to the web control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override string AccessKey
		{
			get { return base.AccessKey; }
			set { base.AccessKey = value; }
		}

		/// <summary>
		/// Gets/sets the tab index of this web control
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override short TabIndex
		{
			get { return base.TabIndex; }
			set { base.TabIndex = value; }
		}

		/// <summary>
		/// Gets/sets whether the viewstate is enabled for this control
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool EnableViewState
		{
			get
			{
				return base.EnableViewState;
			}
			set
			{
				base.EnableViewState = value;
			}
		}
		#endregion //unsupported properties

		#endregion // public properties, lifted from WebControl

		#region internal properties
		/// <summary>
		/// Returns localization resolver
		/// </summary>
		internal LocalizationResolver Resolver
		{
			get
			{
				LocalizationResolver resolver = null;
				WebHtmlEditor owner = this.OwnerEditor;
				if (owner != null)
					resolver = owner.Resolver;
				// Never returns null: without an owner or owner resolver a dummy resolver is used.
				if (resolver == null)
					resolver = Shared.GetDummyResolver();
				return resolver;
			}
		}

		/// <summary>
		/// Returns editor, that owns this control
		/// </summary>
		internal WebHtmlEditor OwnerEditor
		{
			get
			{
                // An owner set explicitly wins over any owner found in the control tree.
                if (null != this._ownerEditor)
                    return this._ownerEditor;

                //This tries to find the UltraWEbHtmlEditor by lookig through its parents
            
                    // this will not loop all the way up the control tree;
                    // it will stop where either a) we've found an UltraEditor or b) we've gone 4 levels up and haven't found one
                    Control parent = this;
                    // Only four parent levels are searched; an editor nested deeper is not found
                    // and null is returned.
                    for ( int i = 0; i < 4; i++ )
                    {
                        parent = parent.Parent;
                        if ( null == parent )
                            return null;
                        if ( parent is WebHtmlEditor )
                            return ( WebHtmlEditor )parent;
                    }

                    // there are too many levels of parents between us and the UltraEditor
                    return null;
			}

			set 
			{ 
				this._ownerEditor = value; 
			}
		}

		internal Toolbar OwnerToolbar
		{
			get
			{
				Control cnt = this.Parent;

				// the parent might be a wrapper
				Toolbar toolbar = cnt as Toolbar;
				// Checks one level further up, since the direct parent may be a wrapper around the
				// toolbar.
				if (toolbar == null && cnt != null)
					toolbar = cnt.Parent as Toolbar;

				// Uses the explicit owner field only, not the tree search done by OwnerEditor.
				if (toolbar == null && _ownerEditor != null)
					toolbar = _ownerEditor.Toolbar;

				return toolbar;
			}
		}
		#endregion //internal properties

		#region internal methods

		#region ToString
		/// <summary>
		/// Returns string if this control
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.Act.ToString();
		}
		#endregion //ToString
		#region FindByKeyOrType
		public virtual BaseChildControl FindByKeyOrType(ActionType action, string key)
		{
			// Matches on key first; an action of None never matches by type, so None acts only as
			// "match by key alone".
			if (this.Key.Equals(key) || (action != ActionType.None && this.Act == action))
				return this;

			return null;
		}
		#endregion //FindByKeyOrType

		#region CopyProps
		/// <summary>
		/// Copies property values
		/// </summary>
		/// <param name="src">Source control</param>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public virtual void CopyProps(WebControl src)
		{
			if (src == null)
				return;

			// Style and attributes are copied before the individual font and state values, so
			// these explicit values overwrite whatever the style applied.
			this.ApplyStyle(src.ControlStyle);

			// copy attributes
			this.CopyBaseAttributes(src);

			this.Font.Bold = src.Font.Bold;
			this.Font.Italic = src.Font.Italic;
			this.Font.Name = src.Font.Name;
			this.Font.Overline = src.Font.Overline;
			this.Font.Size = src.Font.Size;
			this.Font.Strikeout = src.Font.Strikeout;
			this.Font.Underline = src.Font.Underline;

			this.Enabled = src.Enabled;
			this.ToolTip = src.ToolTip;

			BaseChildControl c = src as BaseChildControl;
			if (c == null)
				return;

			// Key, action, owner and dialog ID are copied only when the source is also a child
			// control.
			this.Act = c.Act;
			this.Key = c.Key;
			// The src might be a template control so we want to copy
			// the Editor from it rather than vice versa
			this._ownerEditor = c._ownerEditor;
			this._dialogID = c._dialogID;
		}
		#endregion //CopyProps

		#region TrackViewStateInternal
		internal void TrackViewStateInternal()
		{
			// Guards against starting view state tracking a second time.
			if ( !this.IsTrackingViewState )
				base.TrackViewState();
		}
		#endregion //TrackViewStateInternal	

		#region WriteScript
		internal void WriteScript(HtmlTextWriter writer, WebHtmlEditor owner, string script, bool button)
		{
			// An empty script leaves a button disabled outside design mode; non-button items just
			// get no click handler.
			if (script.Length > 0)
				writer.AddAttribute("onclick", script);
			else if (button && !owner.IsDesignMode)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
		}
		#endregion //WriteScript

		#region SaveItemViewState
		internal virtual string SaveItemViewState(string act, int index)
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}{2}{1}{3}{1}{4}{1}{5}{1}{6}{1}{7}{1}{8}{1}{9}{1}{10}{1}{11}",
				act,
				'\u0004',
				index,
				(int)this.Act,
				this.Key,
				this.ToolTip,
				this.BackColor.IsEmpty ? string.Empty : this.BackColor.ToArgb().ToString(System.Globalization.CultureInfo.InvariantCulture),
				this.BorderColor.IsEmpty ? string.Empty : this.BorderColor.ToArgb().ToString(System.Globalization.CultureInfo.InvariantCulture),
				this.BorderWidth.IsEmpty ? string.Empty : this.BorderWidth.ToString(System.Globalization.CultureInfo.InvariantCulture),
				this.Width.IsEmpty ? string.Empty : this.Width.ToString(System.Globalization.CultureInfo.InvariantCulture),
				this.Height.IsEmpty ? string.Empty : this.Height.ToString(System.Globalization.CultureInfo.InvariantCulture),
				   this.BorderStyle == BorderStyle.NotSet ? string.Empty : ((int)this.BorderStyle).ToString(System.Globalization.CultureInfo.InvariantCulture)
				);
		}
		#endregion //SaveItemViewState

		#region LoadItemViewState
		internal virtual void LoadItemViewState(string[] flags)
		{
			// The indices here are one lower than the saved layout: flags[0] holds the saved index
			// and flags[3] the tooltip slot, so the caller must pass the split string without its
			// leading act field.
			this.Key = flags[3];
			this.ToolTip = flags[4];
			// Empty fields were written for unset values, so they leave the current value
			// unchanged instead of resetting it.
			if (flags[5].Length > 0)
				this.BackColor = Color.FromArgb(int.Parse(flags[5], System.Globalization.CultureInfo.InvariantCulture));
			if (flags[6].Length > 0)
				this.BorderColor = Color.FromArgb(int.Parse(flags[6], System.Globalization.CultureInfo.InvariantCulture));
			if (flags[7].Length > 0)
				this.BorderWidth = Unit.Parse(flags[7], System.Globalization.CultureInfo.InvariantCulture);
			if (flags[8].Length > 0)
				this.Width = Unit.Parse(flags[8], System.Globalization.CultureInfo.InvariantCulture);
			if (flags[9].Length > 0)
				this.Height = Unit.Parse(flags[9], System.Globalization.CultureInfo.InvariantCulture);
			if (flags[10].Length > 0)
				this.BorderStyle = (BorderStyle)int.Parse(flags[10], System.Globalization.CultureInfo.InvariantCulture);
		}
		#endregion //LoadItemViewState
		#endregion //internal methods

	}
}
