<%@ Page Language="C#" AutoEventWireup="true" Inherits="图书管理系统.UserBorrowWeb" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>借阅记录</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:LinkButton ID="Lin_Borr" runat="server" OnClick="Lin_Borr_Click">借书</asp:LinkButton>
        <asp:LinkButton ID="Lin_Return" runat="server" OnClick="Lin_Return_Click">还书</asp:LinkButton>
        <asp:GridView ID="GridView1" runat="server" />
    </form>
</body>
</html>
