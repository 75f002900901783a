<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Footer.ascx.cs" Inherits="CyleVio.LordeRex.Footer" %>
<div id="footer">Admin panel</div>
