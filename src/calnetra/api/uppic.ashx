<%@ WebHandler Language="C#" CodeBehind="uppic.ashx.cs" Class="calnetra.api.uppic" %>
