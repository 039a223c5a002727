<%@ Page Language="C#" %>
<%@ Register TagPrefix="state" Namespace="StateManagement" Assembly="012_StateManagement" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>UseControlState</title>
</head>
<body>
    <form id="form1" runat="server">
        <state:UseControlStateCustomControl ID="ControlState1" runat="server" />
        <asp:Button ID="btnPostBack" runat="server" Text="ポストバック" />
    </form>
</body>
</html>
