<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DynamicServerControl.aspx.cs" Inherits="ServerControl.DynamicServerControl" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>DynamicServerControl</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
