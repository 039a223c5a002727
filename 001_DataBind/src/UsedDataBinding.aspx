<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UsedDataBinding.aspx.cs" Inherits="DataBind.UsedDataBinding" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>UsedDataBinding</title>
</head>
<body>
    <form id="form1" runat="server">
        ID: <asp:Label ID="lblID" runat="server" Text="<%# Product.ID %>" /><br />
        名前: <asp:Label ID="lblName" runat="server" Text="<%# Product.Name %>" /><br />
        価格: <asp:Label ID="lblPrice" runat="server" Text="<%# Product.Price %>" /><br />
        説明: <asp:Label ID="lblDescription" runat="server" Text="<%# Product.Description %>" />
    </form>
</body>
</html>
