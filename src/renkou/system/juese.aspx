<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="juese.aspx.cs" Inherits="renkou.system.juese" %>
<!DOCTYPE html>
<html>
<head><title>juese</title></head>
<body></body>
</html>
