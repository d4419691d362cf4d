using System.Web.Mvc;
using Infragistics.Web.Mvc;
using Xunit;

namespace Web.Tests
{
    public class MvcEditorTests
    {
        [Fact]
        public void EditorsRenderTheirInputAndInitScriptWithTheOptionsSet()
        {
            var html = MvcTestContext.Helper(new object());

            string text = new TextEditorWrapper(html).ID("name").InputName("Name").Value("Ann").Render().ToHtmlString();
            string numeric = new NumericEditorWrapper(html).ID("age").MinValue(1).MaxValue(120).Render().ToHtmlString();

            Assert.Contains("<input id=\"name\"></input>", text);
            Assert.Contains("$('#name').igTextEditor({ ", text);
            Assert.Contains("inputName: 'Name'", text);
            Assert.Contains("value: 'Ann'", text);
            Assert.Contains("$('#age').igNumericEditor({ ", numeric);
            Assert.Contains("minValue: 1", numeric);
            Assert.Contains("maxValue: 120", numeric);
            Assert.Contains("').igCurrencyEditor(", new CurrencyEditorWrapper(html).ID("c").Render().ToHtmlString());
            Assert.Contains("').igMaskEditor(", new MaskEditorWrapper(html).ID("m").Render().ToHtmlString());
            Assert.Contains("').igDateEditor(", new DateEditorWrapper(html).ID("d").Render().ToHtmlString());
            Assert.Contains("').igDatePicker(", new DatePickerWrapper(html).ID("dp").Render().ToHtmlString());
            Assert.Contains("').igCheckboxEditor(", new CheckBoxEditorWrapper(html).ID("cb").Render().ToHtmlString());
        }
    }
}
