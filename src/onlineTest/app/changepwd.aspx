<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="changepwd.aspx.cs" Inherits="onlineTest.app.changepwd" %>
<!DOCTYPE html>
<html>
<head><title>changepwd</title></head>
<body></body>
</html>
