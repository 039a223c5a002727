<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UnusedDataBinding.aspx.cs" Inherits="DataBind.UnusedDataBinding" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>UnusedDataBinding</title>
</head>
<body>
    <form id="form1" runat="server">
        ID: <asp:Label ID="lblID" runat="server" /><br />
        名前: <asp:Label ID="lblName" runat="server" /><br />
        価格: <asp:Label ID="lblPrice" runat="server" /><br />
        説明: <asp:Label ID="lblDescription" runat="server" />
    </form>
</body>
</html>
