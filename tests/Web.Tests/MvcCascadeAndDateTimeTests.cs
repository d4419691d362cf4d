using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Infragistics.Web.Mvc;
using Xunit;

namespace Web.Tests
{
    /// <summary>065's cascading combo data sources and its date-time editor wrapper, rendered as a view renders them.</summary>
    public class MvcCascadeAndDateTimeTests
    {
        /// <summary>
        /// The parent combo and its key are set through AddOption, so they render as plain options
        /// next to the cascading data sources.
        /// </summary>
        [Fact]
        public void CascadingComboRendersItsParentAndDataSourcesIntoTheInitScript()
        {
            var html = MvcTestContext.Helper(new object());
            HttpContext.Current = null; // JavaScriptSerializer under Mono, see MvcComboTests

            ComboModel city = new ComboModel { ValueKey = "ID", TextKey = "Name" };
            city.AddOption("parentCombo", "country");
            city.AddOption("parentComboKey", "CountryID");
            city.CascadingDataSources = new List<ComboCascadingDataSource>
            {
                new ComboCascadingDataSource { DataSourceKey = "FR", DataSourceUrl = "/Mvc/Samples/Cities?country=FR", ValueKey = "ID", TextKey = "Name" }
            };
            string s = html.Infragistics().Combo("city", city).ToHtmlString();

            Assert.Contains("<div id=\"city\"></div>", s);
            Assert.Contains("$('#city').igCombo({ ", s);
            Assert.Contains("parentCombo: 'country'", s);
            Assert.Contains("parentComboKey: 'CountryID'", s);
            // The whole data source object is serialized, so the unset DataSource is written as
            // null; the assertion also fixes the property order the serializer writes.
            Assert.Contains("cascadingDataSources: [{\"DataSource\":null,\"DataSourceKey\":\"FR\",\"ValueKey\":\"ID\",\"TextKey\":\"Name\",\"DataSourceUrl\":\"/Mvc/Samples/Cities?country=FR\"}]", s);
        }

        [Fact]
        public void DateTimeEditorRendersItsInputAndInitScriptWithTheOptionsSet()
        {
            var html = MvcTestContext.Helper(new object());

            string s = new DateTimeEditorWrapper(html).ID("born").InputName("Born").Value(new DateTime(1990, 3, 14))
                .Display(TextEditorDisplay.Block).MinNumberOfDateFields(2)
                .ValidatorOptions(ValidatorKeepFocus.Once, true, null, null, "Not a date")
                .Render().ToHtmlString();

            // The id goes on the visible input and InputName on a separate hidden input.
            // JavaScript months count from zero, so 14 March 1990 is written as new Date(1990, 2,
            // 14, ...). The two null validator arguments are left out of validatorOptions.
            Assert.Contains("<input id=\"born\" /><input name=\"Born\" type=\"hidden\" />", s);
            // The date-time editor model is the general editor of type 2 (date).
            Assert.Contains("$('#born').igEditor({ type: 2, dataMode: 'date', inputName: 'Born', value: new Date(1990, 2, 14, 0, 0, 0, 0), "
                + "display: 'block', minNumberOfDateFields: 2, validatorOptions: { keepFocus: 'once', onblur: true, errorMessage: 'Not a date' } });", s);
        }
    }
}
