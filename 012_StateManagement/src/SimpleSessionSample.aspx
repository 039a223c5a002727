<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SimpleSessionSample.aspx.cs" Inherits="StateManagement.SimpleSessionSample" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>SimpleSessionSample</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="btnSetSession" runat="server" Text="セッションに保存" OnClick="btnSetSession_Click" />
    </form>
</body>
</html>
