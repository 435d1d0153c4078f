<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="code.aspx.cs" Inherits="library.code" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>验证码</title></head>
<body>
<form id="form1" runat="server"></form>
</body>
</html>
