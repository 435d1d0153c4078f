<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="indexmain.aspx.cs" Inherits="calnetra.app.indexmain" %>
<!DOCTYPE html>
<html>
<head><title>indexmain</title></head>
<body></body>
</html>
