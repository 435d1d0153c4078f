<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="self.aspx.cs" Inherits="calnetra.app.self" %>
<!DOCTYPE html>
<html>
<head><title>self</title></head>
<body></body>
</html>
