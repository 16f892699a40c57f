<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pruebasExternas.aspx.cs" Inherits="pruebasExternas" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>GRSalas</title>
</head>
<body>
    <form runat="server">
        <asp:Button ID="BValidar" runat="server" Text="Validar" OnClick="BValidar_Click" />
    </form>
</body>
</html>
