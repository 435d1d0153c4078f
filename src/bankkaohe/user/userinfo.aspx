<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="userinfo.aspx.cs" Inherits="bankkaohe.user.userinfo" %>
<!DOCTYPE html>
<html>
<head><title>userinfo</title></head>
<body></body>
</html>
