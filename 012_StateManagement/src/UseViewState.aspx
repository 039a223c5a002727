<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UseViewState.aspx.cs" Inherits="StateManagement.UseViewState" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>UseViewState</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="btnSetViewState" runat="server" Text="ビューステートに保存" OnClick="btnSetViewState_Click" />
    </form>
</body>
</html>
