<%@ Page Title="GRSalas" Language="C#" AutoEventWireup="true" MasterPageFile="~/MasterPage.master" Inherits="PageBase" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
</asp:Content>
