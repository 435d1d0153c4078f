<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selfinfo.aspx.cs" Inherits="renkou.teaapp.selfinfo" %>
<!DOCTYPE html>
<html>
<head><title>selfinfo</title></head>
<body></body>
</html>
