<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="Login" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>GRSalas</title>
</head>
<body>
    <form runat="server">
        <asp:Literal ID="idiomasBanderas" runat="server" />
        <asp:Repeater ID="RpBanderas" runat="server" OnItemCommand="RpBanderas_ItemCommand">
            <ItemTemplate>
                <asp:LinkButton runat="server" CommandArgument='<%# Eval("CULTURA") %>' Text='<%# Eval("CULTURA") %>' />
            </ItemTemplate>
        </asp:Repeater>
        <h1><asp:Label ID="Label4" runat="server" /></h1>
        <div id="trMessage" runat="server" class="error" style="display: none"></div>
        <p><asp:Label ID="Label5" runat="server" AssociatedControlID="UsuarioTextBox" />
            <asp:TextBox ID="UsuarioTextBox" runat="server" /></p>
        <p><asp:Label ID="Label6" runat="server" AssociatedControlID="ContrasenaTextBox" />
            <asp:TextBox ID="ContrasenaTextBox" runat="server" TextMode="Password" /></p>
        <asp:Button ID="AceptarSbm" runat="server" Text="OK" OnClick="AceptarSbm_Click" />
    </form>
</body>
</html>
