<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="news.aspx.cs" Inherits="fenrolio.news.news" %>
<!DOCTYPE html>
<html>
<head><title>news</title></head>
<body></body>
</html>
