<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="huizong_big.aspx.cs" Inherits="calnetra.kaohe.huizong_big" %>
<!DOCTYPE html>
<html>
<head><title>huizong_big</title></head>
<body></body>
</html>
