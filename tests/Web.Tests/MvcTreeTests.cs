using System.Collections.Generic;
using System.Linq;
using System.Web;
using Infragistics.Web.Mvc;
using Xunit;

namespace Web.Tests
{
    public class MvcTreeTests
    {
        public class Node
        {
            public int ID { get; set; }
            public string Name { get; set; }
            public List<Node> Children { get; set; }
        }

        private static List<Node> Nodes()
        {
            return new List<Node>
            {
                new Node { ID = 1, Name = "Tools", Children = new List<Node>
                {
                    new Node { ID = 11, Name = "Hammers", Children = new List<Node> { new Node { ID = 111, Name = "Claw" } } },
                    new Node { ID = 12, Name = "Saws" }
                } },
                new Node { ID = 2, Name = "Garden" }
            };
        }

        [Fact]
        public void TreeRendersItsBoundDataAndServesChildrenOnDemand()
        {
            var html = MvcTestContext.Helper(new object());
            // JavaScriptSerializer fails under Mono while a fake current context is set.
            HttpContext.Current = null;

            string tree = html.Infragistics().Tree(Nodes().AsQueryable()).ID("tree")
                .Bindings(b => b.TextKey("Name").ValueKey("ID").ChildDataProperty("Children"))
                .DataBind().Render().ToHtmlString();

            Assert.Contains("<div id=\"tree\"></div>", tree);
            Assert.Contains("$('#tree').igTree(", tree);
            // Without load on demand every level is in the data, with the same bindings.
            Assert.Contains("{\"Name\":\"Hammers\",\"ID\":11,\"Children\":[{\"Name\":\"Claw\",\"ID\":111}]}", tree);
            Assert.Contains("childDataProperty: 'Children'", tree);

            // A load-on-demand request: the children of node ID 1, their own children left as
            // placeholders for the next request.
            var model = new TreeModel { DataSource = Nodes().AsQueryable() };
            var children = (List<object>)model.GetData("ID:1/Children", "textKey:Name,valueKey:ID,childDataProperty:Children").Data;

            Assert.Equal(2, children.Count);
            var hammers = (Dictionary<string, object>)children[0];
            Assert.Equal("Hammers", hammers["Name"]);
            Assert.IsNotType<List<object>>(hammers["Children"]);
            Assert.False(((Dictionary<string, object>)children[1]).ContainsKey("Children"));
        }

        [Fact]
        public void PlainListDataSourceServesChildrenOnDemand()
        {
            var model = new TreeModel { DataSource = Nodes() };
            var children = (List<object>)model.GetData("ID:1/Children", "textKey:Name,valueKey:ID,childDataProperty:Children").Data;

            Assert.Equal(new[] { "Hammers", "Saws" }, children.Select(c => ((Dictionary<string, object>)c)["Name"]));
        }
    }
}
