<%@ Application Codebehind="Global.asax.cs" Inherits="Mars.WebAPI.WebApiApplication" Language="C#" %>
