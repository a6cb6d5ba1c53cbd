<%@ Control Language="C#" AutoEventWireup="true" CodeFile="PrintMaster.ascx.cs" Inherits="PrintMaster" %>
