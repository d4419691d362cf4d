using System.Web.Mvc;
using Infragistics.Web.Mvc;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The editors and the other widgets that keep an id written by the wrapper.
    /// </summary>
    public class MvcEditorTests
    {
        [Fact]
        public void EditorsRenderTheirInputAndInitScriptWithTheOptionsSet()
        {
            var html = MvcTestContext.Helper(new object());

            string text = new TextEditorWrapper(html).ID("name").InputName("Name").Value("Ann").Render().ToHtmlString();
            string numeric = new NumericEditorWrapper(html).ID("age").MinValue(1).MaxValue(120).Render().ToHtmlString();

            // The text editor is written with an explicit closing tag, not as a self-closing
            // input.
            Assert.Contains("<input id=\"name\"></input>", text);
            Assert.Contains("$('#name').igTextEditor({ ", text);
            Assert.Contains("inputName: 'Name'", text);
            Assert.Contains("value: 'Ann'", text);
            Assert.Contains("$('#age').igNumericEditor({ ", numeric);
            Assert.Contains("minValue: 1", numeric);
            Assert.Contains("maxValue: 120", numeric);
            // For these editors only the widget name in the script is checked.
            Assert.Contains("').igCurrencyEditor(", new CurrencyEditorWrapper(html).ID("c").Render().ToHtmlString());
            Assert.Contains("').igMaskEditor(", new MaskEditorWrapper(html).ID("m").Render().ToHtmlString());
            Assert.Contains("').igDateEditor(", new DateEditorWrapper(html).ID("d").Render().ToHtmlString());
            Assert.Contains("').igDatePicker(", new DatePickerWrapper(html).ID("dp").Render().ToHtmlString());
            Assert.Contains("').igCheckboxEditor(", new CheckBoxEditorWrapper(html).ID("cb").Render().ToHtmlString());
        }

        [Fact]
        public void EditorColorPickerAndComboKeepAnIdThatStartsWithADigit()
        {
            var html = MvcTestContext.Helper(new object());
            System.Web.HttpContext.Current = null; // JavaScriptSerializer under Mono, see MvcComboTests

            // TagBuilder.GenerateId sets no id for a name that does not start with a letter.
            string text = new TextEditorWrapper(html).ID("2fa").Render().ToHtmlString();
            string color = new ColorPickerWrapper(html).ID("1st").Render().ToHtmlString();
            string combo = new ComboWrapper(html).ID("3rd").Render().ToHtmlString();

            // The element id and the script selector must both keep the digit-led id, or the
            // script would target an element that is not in the markup.
            Assert.Contains("<input id=\"2fa\"></input>", text);
            Assert.Contains("$('#2fa').igTextEditor(", text);
            Assert.Contains("<div id=\"1st\"></div>", color);
            Assert.Contains("$('#1st').igColorPicker(", color);
            Assert.Contains("<div id=\"3rd\"></div>", combo);
            Assert.Contains("$('#3rd').igCombo(", combo);
        }
    }
}
