<%@ Application Codebehind="Global.asax.cs" Inherits="CyleVio.Global" Language="C#" %>
