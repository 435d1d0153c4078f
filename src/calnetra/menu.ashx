<%@ WebHandler Language="C#" CodeBehind="menu.ashx.cs" Class="calnetra.menu" %>
