<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="admin_database.aspx.cs" Inherits="calnetra.database.admin_database" %>
<!DOCTYPE html>
<html>
<head><title>admin_database</title></head>
<body></body>
</html>
