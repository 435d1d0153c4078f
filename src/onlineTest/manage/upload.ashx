<%@ WebHandler Language="C#" CodeBehind="upload.ashx.cs" Class="onlineTest.manage.upload" %>
