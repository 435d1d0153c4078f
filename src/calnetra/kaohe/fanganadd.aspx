<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="fanganadd.aspx.cs" Inherits="calnetra.kaohe.fanganadd" %>
<!DOCTYPE html>
<html>
<head><title>fanganadd</title></head>
<body></body>
</html>
