<%@ Page Language="C#" AutoEventWireup="true" Inherits="图书管理系统.UserTheBookWeb" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>还书</title>
    <script type="text/javascript">
        // 查询填好结果后显示读者信息和未还的书
        function onClick() {
            document.getElementById("result").style.display = "block";
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        读者编号：<asp:TextBox ID="txt_broid" runat="server" />
        <asp:Button ID="btn_query" runat="server" Text="查询" OnClick="btn_query_Click" />
        <div id="result" style="display:none">
            姓名：<asp:Label ID="lab_broname" runat="server" />
            读者类型：<asp:Label ID="lab_Readers" runat="server" />
            <asp:Label ID="Label7" runat="server" Text="罚款：" /><asp:Label ID="lab_fine" runat="server" />
            <asp:GridView ID="GridView1" runat="server" OnRowCommand="GridView1_RowCommand">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:Button ID="btn_return" runat="server" Text="还书" CommandName="Return" CommandArgument='<%# Eval("BookId") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </div>
    </form>
</body>
</html>
