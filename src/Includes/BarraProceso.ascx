<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="BarraProceso.ascx.cs" Inherits="Includes_BarraProceso" %>
<asp:UpdateProgress ID="UpdateProgress1" runat="server" DisplayAfter="300">
    <ProgressTemplate>
        <div class="barra_proceso">...</div>
    </ProgressTemplate>
</asp:UpdateProgress>
