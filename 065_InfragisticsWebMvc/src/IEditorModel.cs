using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// A model the editor renderer can render: an element with the given id and attributes, a
    /// hidden input with the input name, and the init script with the model's JSON.
    /// </summary>
    public interface IEditorModel
    {
        string ID { get; set; }
        string InputName { get; set; }
        /// <summary>
        /// The prefix of a generated id.
        /// </summary>
        string IDPrefix { get; }
        /// <summary>
        /// True when the editor is rendered in a span instead of an input.
        /// </summary>
        bool IsSpan { get; }
        IDictionary<string, object> HtmlAttributes { get; set; }
        string ToJson();
    }

    /// <summary>
    /// An editor model that is told the server's decimal separator before it renders.
    /// </summary>
    public interface INumericEditorModel : IEditorModel
    {
        string ServerDecimalSeparator { get; set; }
    }
}
