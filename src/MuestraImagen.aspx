<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MuestraImagen.aspx.cs" Inherits="MuestraImagen" %>
