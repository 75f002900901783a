<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TransactionSuccessful.aspx.cs" Inherits="CyleVio.TransactionSuccessful" %>
