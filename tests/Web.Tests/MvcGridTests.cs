using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Infragistics.Web.Mvc;
using Xunit;

namespace Web.Tests
{
    public class MvcGridTests
    {
        public class Product
        {
            public int ID { get; set; }
            public string Name { get; set; }
            public double Price { get; set; }
        }

        /// <summary>
        /// Twelve products: odd IDs are "Nut i" and even IDs "Bolt i", six of each, priced at i ×
        /// 1.5.
        /// </summary>
        private static IQueryable<Product> Products()
        {
            return Enumerable.Range(1, 12).Select(i => new Product
            {
                ID = i,
                Name = (i % 2 == 0 ? "Bolt " : "Nut ") + i,
                Price = i * 1.5
            }).AsQueryable();
        }

        [Fact]
        public void GridRendersTableAndScriptWithColumnsAndFeatures()
        {
            var html = MvcTestContext.Helper(new object());
            HttpContext.Current = null; // JavaScriptSerializer under Mono, see MvcComboTests

            // With AutoGenerateColumns(false) only the two declared columns render; Price is left
            // out.
            string s = new GridWrapper<Product>(html).ID("products").PrimaryKey("ID")
                .AutoGenerateColumns(false).DataSourceUrl("/Home/Products")
                .Columns(c =>
                {
                    c.For(p => p.ID).HeaderText("Id");
                    c.For(p => p.Name).HeaderText("Name");
                })
                .Features(f =>
                {
                    f.Paging().PageSize(5).Type(OpType.Remote);
                    f.Sorting().Type(OpType.Remote);
                    f.Filtering().Type(OpType.Remote);
                    f.Summaries();
                    f.GroupBy().Type(OpType.Local);
                })
                .Render().ToHtmlString();

            Assert.Contains("<table id=\"products\"></table>", s);
            Assert.Contains("$('#products').igGrid(", s);
            // dataType follows the property type: int becomes 'number' and string becomes
            // 'string'.
            Assert.Contains("columns: [{ key: 'ID', dataType: 'number', headerText: 'Id' }, { key: 'Name', dataType: 'string', headerText: 'Name' }]", s);
            // Paging writes the url keys 'page' and 'pageSize', which are the keys the Execute
            // queries send.
            Assert.Contains("{ name: 'Paging', pageIndexUrlKey: 'page', pageSizeUrlKey: 'pageSize', pageSize: 5, type: 'remote' }", s);
            Assert.Contains("name: 'Sorting'", s);
            Assert.Contains("name: 'Filtering', type: 'remote'", s);
            Assert.Contains("{ name: 'Summaries'", s);
            Assert.Contains("name: 'GroupBy'", s);
        }
    
        /// <summary>
        /// A folder holds child folders of its own type; ChildDataKey names that member for the
        /// tree grid.
        /// </summary>
        public class Folder
        {
            public int ID { get; set; }
            public string Name { get; set; }
            public List<Folder> Folders { get; set; }
        }

        [Fact]
        public void TreeGridRendersTableAndScriptWithItsTreePagingAndFiltering()
        {
            var html = MvcTestContext.Helper(new object());
            HttpContext.Current = null;

            string s = new TreeGridWrapper<Folder>(html).ID("folders").PrimaryKey("ID").ChildDataKey("Folders")
                .AutoGenerateColumns(false).DataSourceUrl("/Home/Folders")
                .Columns(c =>
                {
                    c.For(f => f.ID).HeaderText("Id");
                    c.For(f => f.Name).HeaderText("Name");
                })
                .Features(f =>
                {
                    f.Paging().PageSize(10).Mode(TreeGridPagingMode.AllLevels);
                    f.Filtering().Type(OpType.Remote);
                })
                .Render().ToHtmlString();

            Assert.Contains("<table id=\"folders\"></table>", s);
            Assert.Contains("$('#folders').igTreeGrid(", s);
            Assert.Contains("childDataKey: 'Folders'", s);
            Assert.Contains("name: 'Paging'", s);
            Assert.Contains("mode: 'allLevels'", s);
            Assert.Contains("name: 'Filtering'", s);
        }

        [Fact]
        public void GridActionAnswersTheFilteredSortedPageWithTheTotalCount()
        {
            // startsWith(nut) matches the capitalized "Nut" names, so the filter ignores case, and
            // page counts from zero.
            string body = Execute(Products(), "page=1&pageSize=2&sort(Price)=desc&filter(Name)=startsWith(nut)");

            // Nut 11, 9, 7, 5, 3, 1 by price, descending; page 1 of size 2 holds 7 and 5.
            Assert.Contains("\"Records\":[{\"ID\":7,\"Name\":\"Nut 7\",\"Price\":10.5},{\"ID\":5,\"Name\":\"Nut 5\",\"Price\":7.5}]", body);
            // TotalRecordsCount is the filtered count, 6, not the 12 products or the 2 rows on the
            // page.
            Assert.Contains("\"TotalRecordsCount\":6", body);
        }

        [Fact]
        public void GridActionComputesRequestedSummariesAsMetadata()
        {
            string body = Execute(Products(), "filter(Name)=startsWith(bolt)&Summaries(Price)=sum,count");

            // The bolts are IDs 2, 4, ... 12, so the sum is 1.5 × 42 = 63, written as 63.0; count
            // is 6.
            Assert.Contains("\"summaries\":{\"Price\":{\"sum\":63.0,\"count\":6}}", body);
        }

        [Fact]
        public void GridActionEndsABadRequestWithTheCodesExceptions()
        {
            // "ten" cannot be parsed as a page size.
            Assert.Throws<FormatException>(() => Execute(Products(), "page=0&pageSize=ten"));
            // A filter on a column the grid does not have.
            Assert.Throws<Exception>(() => Execute(Products(), "filter(Weight)=equals(1)"));
            // Assert.Throws matches the exact type, so these must be a plain Exception, not a
            // subclass. median is not a summary the grid computes.
            Assert.Throws<Exception>(() => Execute(Products(), "Summaries(Price)=median"));
        }

        [Fact]
        public void PostedTransactionsLoadAsTypedRows()
        {
            string post = "[{\"type\":\"row\",\"tid\":\"t1\",\"rowId\":\"3\",\"row\":{\"ID\":3,\"Name\":\"Nut 3b\",\"Price\":4.5}},"
                + "{\"type\":\"deleterow\",\"tid\":\"t2\",\"rowId\":\"4\"}]";

            // Each transaction's row is read as a Product; a deleterow carries no row, so its row
            // is null.
            List<Transaction<Product>> transactions = new GridModel().LoadTransactions<Product>(post);

            Assert.Equal(2, transactions.Count);
            Assert.Equal("Nut 3b", transactions[0].row.Name);
            Assert.Equal("deleterow", transactions[1].type);
            Assert.Null(transactions[1].row);
        }

        /// <summary>
        /// Every request here is sent as Ajax, so the attribute always handles it.
        /// </summary>
        private static string Execute(object model, string query)
        {
            var output = new StringWriter();
            var request = new HttpRequest("", "http://127.0.0.1/Home/Products", query);
            HttpContext.Current = new HttpContext(request, new HttpResponse(output));
            var context = new AjaxContext(HttpContext.Current);
            var controller = new TestController();
            controller.ViewData.Model = model;
            var controllerContext = new ControllerContext(context, new RouteData(), controller);
            var executed = new ActionExecutedContext(controllerContext, new ReflectedActionDescriptor(typeof(TestController).GetMethod("Products"), "Products", new ReflectedControllerDescriptor(typeof(TestController))), false, null);
            executed.Result = new EmptyResult();

            // The grid model reads the request's query string from the current context; the
            // result is written with it cleared (see MvcComboTests.Execute).
            try
            {
                new GridDataSourceActionAttribute().OnActionExecuted(executed);
            }
            finally
            {
                // Current is cleared even when the attribute throws, as in the bad-request test,
                // so no test inherits a stale request.
                HttpContext.Current = null;
            }

            // The attribute has replaced the EmptyResult, and writing it fills output.
            executed.Result.ExecuteResult(controllerContext);
            return output.ToString();
        }

        public class TestController : Controller
        {
            public ActionResult Products()
            {
                return View();
            }
        }

        private class AjaxContext : HttpContextWrapper
        {
            private readonly HttpRequestBase _request;

            public AjaxContext(HttpContext context) : base(context)
            {
                _request = new AjaxRequest(context.Request);
            }

            public override HttpRequestBase Request
            {
                get { return _request; }
            }
        }

        private class AjaxRequest : HttpRequestWrapper
        {
            private readonly NameValueCollection _headers = new NameValueCollection { { "X-Requested-With", "XMLHttpRequest" } };

            public AjaxRequest(HttpRequest request) : base(request)
            {
            }

            public override NameValueCollection Headers
            {
                get { return _headers; }
            }

            public override string this[string key]
            {
                get { return key == "X-Requested-With" ? _headers[key] : base[key]; }
            }
        }
    }
}
