<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Import Namespace="Infragistics.Web.Mvc" %>
<%@ Import Namespace="Infragistics.WebSample.Mvc" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%-- A grid and a combo that load their data through the controller's data actions, a combo
     cascading from the product combo, a tree
     with load-on-demand data and an upload whose progress the status handler reports. --%>
<!DOCTYPE html>
<html>
<head>
    <title>MVC widgets</title>
</head>
<body>
    <%= Html.Infragistics().Grid<Product>().ID("products").PrimaryKey("ID").AutoGenerateColumns(true)
            .DataSourceUrl(Url.Action("GridData"))
            .Features(f => { f.Paging().PageSize(10); f.Sorting(); })
            .Render() %>
    <%= Html.Infragistics().Combo().ID("product").ValueKey("ID").TextKey("Name")
            .DataSourceUrl(Url.Action("ComboData")).Render() %>
    <% ComboModel related = new ComboModel { ValueKey = "ID", TextKey = "Name" };
       related.AddOption("parentCombo", "product");
       related.AddOption("parentComboKey", "ID");
       related.CascadingDataSources = new List<ComboCascadingDataSource> {
           new ComboCascadingDataSource { DataSourceKey = "1", DataSourceUrl = Url.Action("ComboData"), ValueKey = "ID", TextKey = "Name" } }; %>
    <%= Html.Infragistics().Combo("related", related) %>
    <%= Html.Infragistics().Tree().ID("categories").LoadOnDemand(true)
            .DataSourceUrl(Url.Action("TreeData"))
            .Bindings(b => b.TextKey("Name").ValueKey("ID").PrimaryKey("ID").ChildDataProperty("Children"))
            .Render() %>
    <%= Html.Infragistics().Upload().ID("upload").AutoStartUpload(true)
            .UploadUrl(Url.Action("Upload")).ProgressUrl(Url.Content("~/IGUploadStatusHandler.ashx"))
            .Render() %>
</body>
</html>
