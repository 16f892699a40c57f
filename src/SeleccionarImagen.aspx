<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SeleccionarImagen.aspx.cs" Inherits="SeleccionarImagen" %>
<%@ Register Src="~/Includes/Toolbar.ascx" TagPrefix="uc" TagName="Toolbar" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>GRSalas</title>
</head>
<body>
    <form id="fmrSeleccionarImagen" runat="server">
        <asp:ScriptManager runat="server" />
        <uc:Toolbar ID="Toolbar" runat="server" />
        <h2><asp:Label ID="lblTituloPagina" runat="server" /></h2>
        <asp:FileUpload ID="FileUpload1" runat="server" />
        <input type="hidden" id="hiddenTipoPantalla" runat="server" />
        <input type="hidden" id="hiddenIdOpcion" runat="server" />
        <input type="hidden" id="hiddenIdReg" runat="server" />
        <asp:Button ID="Guardar" runat="server" Text="Guardar" OnClick="Guardar_Click" />
        <asp:Button ID="Salir" runat="server" Text="<%$ Resources:Resource, Salir %>" OnClick="Salir_Click" />
    </form>
</body>
</html>
