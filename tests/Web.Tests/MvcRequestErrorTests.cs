using System;
using System.Collections.Generic;
using System.Net;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// What the example site's MVC data actions answer to a bad request: the message names what
    /// was asked for, and an upload with no file gets the upload helper's error status.
    /// </summary>
    [Collection("WebSample host")]
    public class MvcRequestErrorTests
    {
        private readonly WebFormsSampleHost host;

        public MvcRequestErrorTests(WebFormsSampleHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Returns null when the request succeeds. For an error status, returns the error page
        /// body. The header marks the request as AJAX.
        /// </summary>
        private string Ajax(string path)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host.BaseUrl + path);
            request.Headers["X-Requested-With"] = "XMLHttpRequest";
            try
            {
                request.GetResponse().Close();
                return null;
            }
            catch (WebException e) when (e.Response != null)
            {
                using (var reader = new System.IO.StreamReader(e.Response.GetResponseStream()))
                    return reader.ReadToEnd();
            }
        }

        [Fact]
        public void UnknownSortColumnOrListViewKey_IsNamedOnceInTheMessage()
        {
            string grid = Ajax("Mvc/Samples/GridData?sort(Nope)=asc");
            Assert.Contains("<h2 class=\"exceptionMessage\">There is no column named Nope</h2>", grid);

            string listView = Ajax("Mvc/Samples/ListViewData?page=0&pageSize=3&filter(Nope)=equals(1)");
            Assert.Contains("<h2 class=\"exceptionMessage\">There is no binding key named Nope</h2>", listView);
        }

        [Fact]
        public void UploadWithNoFile_AnswersTheUploadErrorStatus()
        {
            // A fresh random key, so no upload with this key exists.
            WebFormsSampleHost.Answer answer = host.PostForm("Mvc/Samples/Upload?key=" + Guid.NewGuid().ToString("N"),
                new Dictionary<string, string> { { "note", "no file" } });

            // The error comes back in the JSON body with status 3, while the HTTP status stays
            // 200.
            Assert.Equal(HttpStatusCode.OK, answer.Status);
            Assert.Equal("{\"status\":3,\"error\":\"No upload with this key.\"}", answer.Text);
        }
    }
}
