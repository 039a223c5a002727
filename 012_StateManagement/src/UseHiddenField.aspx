<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UseHiddenField.aspx.cs" Inherits="StateManagement.UseHiddenField" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>UseHiddenField</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="HiddenField1" runat="server" />
        <asp:Button ID="btnGetHidden" runat="server" Text="隠しフィールドの値を表示" OnClick="btnGetHidden_Click" />
        <asp:Label ID="Label1" runat="server" />
    </form>
</body>
</html>
