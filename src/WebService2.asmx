<%@ WebService Language="C#" CodeBehind="WebService2.asmx.cs" Class="CyleVio.WebService2" %>
