<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AppendItem.aspx.cs" Inherits="DataBind.AppendItemSample" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>AppendItem</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:DropDownList ID="drpProduct" runat="server" AutoPostBack="true"
            AppendDataBoundItems="true" DataTextField="Name" DataValueField="ID">
            <asp:ListItem Text="選択してください" Value="0" />
        </asp:DropDownList>
    </form>
</body>
</html>
