<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_default.aspx.cs" Inherits="jiaowu.app._default" %>
<!DOCTYPE html>
<html>
<head><title>_default</title></head>
<body></body>
</html>
