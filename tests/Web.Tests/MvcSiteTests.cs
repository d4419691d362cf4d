using System;
using System.IO;
using System.Net;
using System.Text;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The MVC example site in build/WebSample/Mvc (routes, the samples controller and its views),
    /// served by the web host.
    /// </summary>
    [Collection("WebSample host")]
    public class MvcSiteTests
    {
        private readonly WebFormsSampleHost host;

        public MvcSiteTests(WebFormsSampleHost host)
        {
            this.host = host;
        }

        [Fact]
        public void ViewsRenderTheHelpersWithTheAnnotationsRulesAndTheDataActionsAnswer()
        {
            WebFormsSampleHost.Answer editors = host.Get("Mvc/Samples/Editors");

            Assert.Equal(HttpStatusCode.OK, editors.Status);
            // The rules follow the annotations, in the order reflection lists them.
            Assert.Contains("$('#Name').igTextEditor({ value: 'Ann', validatorOptions: { ", editors.Text);
            // These three rules are matched separately, so only the opening of the validator
            // options is pinned.
            Assert.Contains("lengthRange: { errorMessage: 'The field Name must be a string with a maximum length of 20.', max: 20 }", editors.Text);
            Assert.Contains("required: { errorMessage: 'The Name field is required.' }", editors.Text);
            Assert.Contains("valueRange: { errorMessage: 'The field Age must be between 1 and 120.', min: 1, max: 120 }", editors.Text);
            Assert.Contains("$('#born').igDateEditor(", editors.Text);
            Assert.Contains("$('#meeting').igEditor({ type: 2, dataMode: 'date', inputName: 'Meeting', minNumberOfDateFields: 2 });", editors.Text);

            string widgets = host.Get("Mvc/Samples/Widgets").Text;
            Assert.Contains("$('#products').igGrid({ dataSource: '/Mvc/Samples/GridData'", widgets);
            Assert.Contains("$('#product').igCombo(", widgets);
            Assert.Contains("parentCombo: 'product'", widgets);
            // The cascading sources are serialized as JSON with the property names as declared.
            Assert.Contains("cascadingDataSources: [{\"DataSource\":null,\"DataSourceKey\":\"1\",\"ValueKey\":\"ID\",\"TextKey\":\"Name\",\"DataSourceUrl\":\"/Mvc/Samples/ComboData\"}]", widgets);
            Assert.Contains("$('#categories').igTree({ loadOnDemand: true, dataSourceUrl: '/Mvc/Samples/TreeData'", widgets);
            Assert.Contains("$('#upload').igUpload(", widgets);

            Assert.StartsWith("{\"Records\":[{\"ID\":15,", Ajax("Mvc/Samples/GridData?page=1&pageSize=10&sort(Price)=desc"));
            Assert.EndsWith("{\":totals:\":\"7:25\"}]", Ajax("Mvc/Samples/ComboData?textKey=Name&valueKey=ID&filter(Name)=startsWith(Product%202)"));
            Assert.Contains("\"TotalRecordsCount\":25", Ajax("Mvc/Samples/ListViewData?page=0&pageSize=3"));
            // Read without the AJAX header, unlike the other data actions.
            Assert.Equal("[{\"Name\":\"Hammers\",\"ID\":11,\"Children\":{}},{\"Name\":\"Saws\",\"ID\":12}]",
                host.Get("Mvc/Samples/TreeData?path=ID:1/Children&binding=textKey:Name,valueKey:ID,childDataProperty:Children").Text);
        }

        [Fact]
        public void UploadStatusHandlerAnswersTheStatusFileSizeAndCancelPolls()
        {
            // A unique key and file name, so runs don't see each other's uploads or files.
            string key = Guid.NewGuid().ToString("N");
            string name = "m" + key.Substring(0, 8) + ".txt";
            try
            {
                // "twelve bytes" is 12 ASCII bytes, hence the 12 in bytesUploaded and fileSize.
                host.PostMultipart("Mvc/Samples/Upload?key=" + key, new System.Collections.Generic.Dictionary<string, string>(), "file", name, Encoding.ASCII.GetBytes("twelve bytes"));

                string contentType;
                Assert.Equal("{\"status\":1,\"bytesUploaded\":12,\"fileSize\":12}", Poll("command=status&key=" + key, out contentType));
                Assert.Equal("application/json", contentType);
                Assert.Equal("{\"fileSize\":12}", Poll("command=fileSize&key=" + key));
                // Cancel answers with an empty body; a finished upload stays finished.
                Assert.Equal("", Poll("command=cancel&key=" + key));
                Assert.StartsWith("{\"status\":1,", Poll("command=status&key=" + key));
                // An unknown key answers status 3 with the message. A missing key answers a
                // fileSize of -1.
                Assert.Equal("{\"status\":3,\"error\":\"No upload with this key.\"}", Poll("command=status&key=none"));
                Assert.Equal("{\"fileSize\":-1}", Poll("command=fileSize"));
            }
            finally
            {
                // Runs even when an assertion fails, so the uploaded file never stays in the
                // site's Uploads folder.
                File.Delete(Path.Combine(host.Site, "Uploads", name));
            }
        }

        private string Poll(string query)
        {
            string contentType;
            return Poll(query, out contentType);
        }

        /// <summary>
        /// A poll of the status handler. The handler flushes its answer; for an HTTP/1.1 request
        /// ASP.NET then frames the body in chunks, which the web host stand-in passes on with a
        /// Content-Length, so the polls are sent as HTTP/1.0.
        /// </summary>
        private string Poll(string query, out string contentType)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host.BaseUrl + "IGUploadStatusHandler.ashx?" + query);
            request.ProtocolVersion = HttpVersion.Version10;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                contentType = response.ContentType;
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// WebClient throws on an error status, so these calls expect success.
        /// </summary>
        private string Ajax(string path)
        {
            using (WebClient client = new WebClient())
            {
                client.Headers["X-Requested-With"] = "XMLHttpRequest";
                return client.DownloadString(host.BaseUrl + path);
            }
        }
    }
}
