<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="newsview.aspx.cs" Inherits="renroren.app.newsview" %>
<!DOCTYPE html>
<html>
<head><title>newsview</title></head>
<body></body>
</html>
