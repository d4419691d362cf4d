<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="IgDocExporterRightAlignedColumn._default" %>
<%@ Register Assembly="Web" Namespace="Infragistics.Web.UI.GridControls" TagPrefix="ig" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Document exporter: right-aligned numeric column</title>
    <style type="text/css">
        .numCol { text-align: right; }
        .igg_GroupRow td { font-weight: bold; background-color: #e8e8e8; }
        .igg_SummaryRow td { font-style: italic; border-top: 1px solid #999; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="sm" runat="server" />
        <asp:Button ID="btnExport" runat="server" Text="Export to PDF" OnClick="btnExport_Click" />
        <ig:WebHierarchicalDataGrid ID="grid" runat="server">
            <Columns>
                <ig:BoundDataField Key="ProjectId" DataFieldName="ProjectId">
                    <Header Text="Project" />
                </ig:BoundDataField>
                <ig:BoundDataField Key="Name" DataFieldName="Name">
                    <Header Text="Name" />
                </ig:BoundDataField>
                <ig:BoundDataField Key="Hours" DataFieldName="Hours" CssClass="numCol">
                    <Header Text="Hours" />
                </ig:BoundDataField>
            </Columns>
            <Behaviors>
                <SummaryRow>
                    <ColumnSummaries>
                        <ig:ColumnSummaryInfo ColumnKey="Name">
                            <Summaries>
                                <ig:Summary SummaryType="Count" />
                            </Summaries>
                        </ig:ColumnSummaryInfo>
                        <ig:ColumnSummaryInfo ColumnKey="Hours">
                            <Summaries>
                                <ig:Summary SummaryType="Sum" />
                            </Summaries>
                        </ig:ColumnSummaryInfo>
                    </ColumnSummaries>
                </SummaryRow>
            </Behaviors>
        </ig:WebHierarchicalDataGrid>
    </form>
</body>
</html>
