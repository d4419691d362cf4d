<%@ Page Language="C#" Inherits="Infragistics.WebSample.Mvc.PersonView" %>
<%@ Import Namespace="Infragistics.Web.Mvc" %>
<%-- The editors of the MVC helpers; the *For forms take their validator rules from the
     annotations of Person. --%>
<!DOCTYPE html>
<html>
<head>
    <title>MVC editors</title>
</head>
<body>
    <%= Html.Infragistics().TextEditorFor(m => m.Name).Render() %>
    <%= Html.Infragistics().NumericEditorFor(m => m.Age).Render() %>
    <%= Html.Infragistics().TextEditor("city").Value("Sofia").Render() %>
    <%= Html.Infragistics().CurrencyEditor("price").Render() %>
    <%= Html.Infragistics().MaskEditor("phone").Render() %>
    <%= Html.Infragistics().DateEditor("born").Render() %>
    <%= Html.Infragistics().DatePicker("start").Render() %>
    <%= Html.Infragistics().CheckBoxEditor("agree").Render() %>
    <%= new DateTimeEditorWrapper(Html).ID("meeting").InputName("Meeting").MinNumberOfDateFields(2).Render() %>
</body>
</html>
