<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="huizong_leiji.aspx.cs" Inherits="calnetra.kaohe.huizong_leiji" %>
<!DOCTYPE html>
<html>
<head><title>huizong_leiji</title></head>
<body></body>
</html>
