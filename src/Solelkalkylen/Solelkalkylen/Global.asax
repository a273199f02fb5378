<%@ Application Codebehind="Global.asax.cs" Inherits="Solelkalkylen.WebApiApplication" Language="C#" %>
