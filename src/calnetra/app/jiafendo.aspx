<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="jiafendo.aspx.cs" Inherits="calnetra.app.jiafendo" %>
<!DOCTYPE html>
<html>
<head><title>jiafendo</title></head>
<body></body>
</html>
