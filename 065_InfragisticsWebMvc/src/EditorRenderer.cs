/*
 * Builds the markup and start-up script for an igEditor from an IEditorModel. Render picks the
 * element id, fills missing model options (InputName and, for numeric models, the server decimal
 * separator), and then emits the visible element, a hidden input carrying the name, and a script
 * block that calls igEditor on the element with the model's JSON. The model is changed before
 * ToJson is called, so those changes appear in the serialized options.
 */
using System;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    internal class EditorRenderer : RendererBase
    {
        private IEditorModel _model;
        private HtmlHelper _helper;

        public EditorRenderer(HtmlHelper helper, IEditorModel model)
        {
            // Only the model is checked; the helper is needed later by GenerateSequentialID when
            // no id is available.
            if (model == null) { throw new ArgumentNullException("model"); }
            this._helper = helper;
            this._model = model;
        }

        public string Render()
        {
            string eId = this._model.InputName;
            string mId = this._model.ID;
            // A non-empty model ID always wins; InputName is used only when ID is empty. Example:
            // InputName "price" with ID "ed1" gives "ed1", with an empty ID gives "price".
            if (String.IsNullOrEmpty(eId))
            {
                eId = mId;
            }
            else
            {
                if (!String.IsNullOrEmpty(mId))
                {
                    eId = mId;
                }
            }
            
            if (String.IsNullOrEmpty(eId))
            {
                eId = HelperExtensions.GenerateSequentialID(this._helper, this._model.IDPrefix);
            }

            var isSpan = this._model.IsSpan;
            var editorTagRenderMode = TagRenderMode.Normal;
            // An empty InputName is set to the chosen id, so the hidden input's name matches the
            // element id and the value is also included in the JSON.
            if (String.IsNullOrEmpty(this._model.InputName))
            {
                this._model.InputName = eId;
            }
            // The current culture's decimal separator is copied into the model before
            // serialization, so the client options carry the server's separator.
            if (this._model is INumericEditorModel)
            {
                ((INumericEditorModel)this._model).ServerDecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; 
            }
            TagBuilder editor;
            if (this._model is TextEditorModel)
            {
                var tMode = ((TextEditorModel)this._model).TextMode;
                // Multiline text editors get a textarea, rendered with a closing tag; all other
                // editors get an input, rendered self-closing. IsSpan replaces either one with a
                // normal span.
                if (tMode == TextEditorTextMode.Multiline)
                {
                    editor = new TagBuilder(isSpan ? "span" : "textarea");
                }
                else 
                {
                    editor = new TagBuilder(isSpan ? "span" : "input");
                    if (!isSpan)
                    {
                        editorTagRenderMode = TagRenderMode.SelfClosing;
                    }
                    if (!isSpan && tMode == TextEditorTextMode.Password)
                    {
                        editor.MergeAttribute("type", "password");
                    }
                }
            }
            else 
            {
                editor = new TagBuilder(isSpan ? "span" : "input");
                if (!isSpan)
                {
                    editorTagRenderMode = TagRenderMode.SelfClosing;
                }
            }

            // The id is merged with replacement, so eId is used over an id supplied in
            // HtmlAttributes.
            editor.MergeAttributes<string, object>(this._model.HtmlAttributes);
            editor.MergeAttribute("id", eId, true);

            // The hidden input takes the name attribute; nothing in this method adds a name to the
            // visible element.
            var inputTag = new TagBuilder("input");
            inputTag.MergeAttribute("type", "hidden");
            inputTag.MergeAttribute("name", this._model.InputName);

            StringBuilder sb = new StringBuilder();
            sb.Append(editor.ToString(editorTagRenderMode));
            sb.Append(inputTag.ToString(TagRenderMode.SelfClosing));

            sb.Append("<script type=\"text/javascript\">//<!--<![CDATA[\n");
            sb.Append(this.StartString());

            sb.Append("$('#");
            // jQuery selectors need '.', '[', ']' and ':' in ids escaped. The backslash is doubled
            // in the script text because it sits inside a JavaScript string: id "a.b" is written
            // as a\\.b, which JavaScript reads as the selector #a\.b.
            eId = eId.Replace(".", "\\\\.").Replace("[", "\\\\[").Replace("]", "\\\\]").Replace(":", "\\\\:");
            sb.Append(eId);
            sb.Append("').igEditor(");
            sb.Append(this._model.ToJson());
            sb.Append(");");
            sb.Append(this.EndString());
            sb.Append("\n//]]>--></script>");
            return sb.ToString();
        }

        public override string Resource
        {
            get
            {
                return "igEditors";
            }
        }
    }
}
