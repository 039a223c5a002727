<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ControlFundamental.aspx.cs" Inherits="ServerControl.ControlFundamental" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>ControlFundamental</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" ForeColor="Blue" Font-Bold="true" Font-Size="Large" Text="マークアップでプロパティを設定" /><br />
        <asp:Label ID="Label2" runat="server" /><br />
        <asp:TextBox ID="TextBox1" runat="server" /><br />
        <asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="Button2" />
    </form>
</body>
</html>
