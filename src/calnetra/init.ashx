<%@ WebHandler Language="C#" CodeBehind="init.ashx.cs" Class="calnetra.init" %>
