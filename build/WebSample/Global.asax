<%@ Application Language="C#" Inherits="Infragistics.WebSample.Mvc.MvcApplication" %>
