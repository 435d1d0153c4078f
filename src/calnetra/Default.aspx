<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="calnetra._Default" %>
<!DOCTYPE html>
<html>
<head><title>登录</title></head>
<body>
<form id="form1" runat="server">
账号 <input type="text" name="account" />
密码 <input type="password" name="password" />
<input type="submit" value="登录" />
</form>
</body>
</html>
