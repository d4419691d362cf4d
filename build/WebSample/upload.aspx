<%@ Page Language="C#" ValidateRequest="false" %>
<%@ Register Assembly="Web" Namespace="Infragistics.WebUI.WebHtmlEditor" TagPrefix="ighedit" %>
<%-- The HTML editor whose upload dialogs (upload.aspx?iged_upload=InsertImage and the others)
     save, list and delete files in ~/Uploads; the page lets them delete. --%>
<script runat="server">
    protected void Page_Init(object sender, EventArgs e)
    {
        foreach (object item in editor.Toolbar.Items)
            if (item is Infragistics.WebUI.WebHtmlEditor.ToolbarUploadButton)
                ((Infragistics.WebUI.WebHtmlEditor.ToolbarUploadButton)item).Upload.AllowDelete = true;
    }
</script>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>HTML editor with file upload</title>
</head>
<body>
    <form id="form1" runat="server">
        <ighedit:WebHtmlEditor ID="editor" runat="server" UploadedFilesDirectory="~/Uploads" />
    </form>
</body>
</html>
