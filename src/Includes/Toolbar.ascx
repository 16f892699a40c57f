<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Toolbar.ascx.cs" Inherits="Includes_Toolbar" %>
<div class="toolbar">
    <asp:Label ID="lblTitulo" runat="server" CssClass="titulo" />
    <asp:HyperLink ID="LinkReservar" runat="server" Text="Reservar" />
    <asp:Button ID="BotonReservar" runat="server" Text="Reservar" />
</div>
