<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="admin_main.aspx.cs" Inherits="calnetra.admin_main" %>
<!DOCTYPE html>
<html>
<head><title>admin_main</title></head>
<body></body>
</html>
