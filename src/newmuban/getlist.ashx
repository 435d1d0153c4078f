<%@ WebHandler Language="C#" CodeBehind="getlist.ashx.cs" Class="newmuban.getlist" %>
