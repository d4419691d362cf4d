/*
 * Renders one entry of a box menu as a table cell that holds an image or a padded span, followed
 * by a caption. When the cell is rendered, the owning editor builds the click script, through the
 * item's dialog when that dialog has an ID and from the item's action alone otherwise, and it also
 * resolves the image URL. The caption is the explicit text, else a resource string keyed by the
 * action name, else the action name itself. Clone builds a separate dialog, so the copy does not
 * share the original's dialog object.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace Infragistics.WebUI.WebHtmlEditor
{
    [ToolboxItem(false)]
    public class  HtmlBoxMenuItem : BaseChildControl
    {
        private string _ImageName;
        private string _Text;
        /// <summary>
        /// The parameterless constructor keeps this new dialog; the ActionType constructor sets it
        /// to null, so such an item renders through ActToString and Clone gives it no dialog.
        /// </summary>
        internal HtmlBoxDialog _Dialog = new HtmlBoxDialog();

        public HtmlBoxMenuItem()
        {
        }

        public HtmlBoxMenuItem(ActionType act)
        {
            Act = act; _Dialog = null;
        }

        internal HtmlBoxMenuItem(HtmlBoxDialog dialog, ActionType act)
        {
            Act = act; _Dialog = dialog;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActionType Act { get { return base.Act; } set { base.Act = value; } }
        
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public HtmlBoxDialog Dialog { get { return _Dialog; } }

        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string ImageName
        {
            // Null is reported as an empty string, so callers can test Length without a null
            // check, while the field itself stays null until set.
            get { if (null != _ImageName) return _ImageName; return string.Empty; }
            set { _ImageName = value; }
        }

        [NotifyParentProperty(true)]
        [DefaultValue("")]
        public string Text
        {
            get { if (null != _Text) return _Text; return string.Empty; }
            set { _Text = value; }
        }

        /// <summary>
        /// Tries the explicit _Text, then the resource "&lt;action&gt;Caption", then
        /// "&lt;action&gt;Tooltip", then the bare action name. Example: with no text, action
        /// TableProperties and a dialog of type ModifyTable, the keys tried are
        /// "ModifyTableCaption" and then "ModifyTableTooltip".
        /// </summary>
        private string GetTextStr()
        {
            string s = _Text;
            if (s != null && s.Length > 0)
                return s;
            
            ActionType act = Act;
            string actName = act.ToString();
            if (_Dialog != null && act == ActionType.TableProperties && _Dialog.InternalDialogType == InternalDialogType.ModifyTable)
                actName = TableActionType.ModifyTable.ToString();

            s = Resolver[string.Format(CultureInfo.InvariantCulture, "{0}Caption",actName)];
            // A resource string must be longer than one character to be used; an empty or
            // one-character result falls through to the next key.
            if (s != null && s.Length > 1)
                return s;

            s = Resolver[string.Format(CultureInfo.InvariantCulture, "{0}Tooltip",actName)];
            if (s != null && s.Length > 1)
                return s;

            return actName;
        }
        
        protected override HtmlTextWriterTag TagKey
        {
            get
            {
                return HtmlTextWriterTag.Td;
            }
        }

        /// <summary>
        /// Without an owning editor nothing is added, not even the base attributes.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            WebHtmlEditor editor = OwnerEditor;
            if (editor == null)
                return;

            writer.AddAttribute(HtmlTextWriterAttribute.Nowrap, "nowrap");
            // The item's own font settings are kept, and only the parts it leaves unset are filled
            // from the editor's font.
            Font.MergeWith(editor.Font);

            string script = string.Empty;
            // The editor is assigned to the dialog before its DialogID is checked and the script
            // is built from it.
            if (_Dialog != null) _Dialog.OwnerEditor = editor;
            if ( _Dialog != null && _Dialog.DialogID.Length > 0)
                script = editor.ActForDialog(this, _Dialog);
            else
                script = editor.ActToString( this);
            
            // An empty script leaves the cell with neither onclick nor the igf attribute.
            if (script.Length > 0)
            {
                writer.AddAttribute("onclick", script);
                writer.AddAttribute("igf", "m");
            }

            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            WebHtmlEditor editor = OwnerEditor;
            if (editor == null)
                return;

            // An empty URL means no image, and the cell then renders a span with 20px left padding
            // holding a non-breaking space in place of the img.
            string img = editor.ImageUrl(ImageName, this, ImgState.normal, ".gif");
            if (img.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
                writer.AddAttribute(HtmlTextWriterAttribute.Src, img);

                // Alt text is added only when the editor is set for Section 508 compliance, and it
                // reuses the visible caption.
                if ( editor.Section508Compliant)                               
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, GetTextStr());                                
            }
            else
                writer.AddStyleAttribute("padding-left", "20px");

            // Parent is cast directly to HtmlBoxMenu, so an item under any other parent throws
            // InvalidCastException here. The colour styles only the img or span, not the whole
            // cell.
            string colorStr = ((HtmlBoxMenu)this.Parent).ImageColumnColorStr;
            if (colorStr.Length > 0)
                writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, colorStr);

            writer.RenderBeginTag(img.Length > 0 ? HtmlTextWriterTag.Img : HtmlTextWriterTag.Span);
            if (img.Length == 0)                    
                writer.Write("&nbsp;");

            writer.RenderEndTag();


            // The caption follows the image, written between non-breaking spaces.
            writer.Write("&nbsp;&nbsp;{0}&nbsp;", GetTextStr());
        }

        public HtmlBoxMenuItem Clone()
        {
            HtmlBoxMenuItem item = new HtmlBoxMenuItem(Act);

            item._Text = _Text;
            item._ImageName = _ImageName;
            item.CopyProps(this);
            
            if (_Dialog != null)
            {
                item._Dialog = new HtmlBoxDialog();
                item.Dialog.CopyProps(Dialog);
                item.Dialog.Type = Dialog.Type;
                // An empty caption is not copied, so the new dialog keeps its own default caption.
                if (Dialog.Caption.Length > 0)
                    item.Dialog.Caption = Dialog.Caption;
                item.Dialog.DialogContentID = Dialog.DialogContentID;
                item.Dialog.ExternalFile = Dialog.ExternalFile;
                item.Dialog.TitlebarBackColor = Dialog.TitlebarBackColor;
                item.Dialog.TitlebarFontName = Dialog.TitlebarFontName;
                item.Dialog.TitlebarFontSize = Dialog.TitlebarFontSize;
                item.Dialog.TitlebarForeColor = Dialog.TitlebarForeColor;
                item.Dialog.TitlebarImageName = Dialog.TitlebarImageName;
                item.Dialog.TitlebarXImageName = Dialog.TitlebarXImageName;
                item.Dialog.Text = Dialog.Text;
                item.Dialog.InternalDialogType = Dialog.InternalDialogType;
            }
            else
                item._Dialog = null;

            return item;
        }
    }
}
