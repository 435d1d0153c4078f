<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tab.aspx.cs" Inherits="calnetra.tab" %>
<!DOCTYPE html>
<html>
<head><title>新闻</title></head>
<body>
<form id="form1" runat="server">
类别 <asp:TextBox ID="TextBox1" runat="server" />
<asp:Button ID="ButtonSel" runat="server" Text="查询" OnClick="ButtonSel_Click" />
<asp:GridView ID="GridView1" runat="server" />
</form>
</body>
</html>
