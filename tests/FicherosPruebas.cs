/*
 * End-to-end tests of the file-selection page, the page that returns the chosen file, and the
 * external-tests page. Each test drives a signed-in Navegador against the running site.
 */
using System;
using Xunit;

public class FicherosPruebas
{
    [Fact]
    public void FicheroElegidoSeMuestraTalCual()
    {
        // The final comparison is byte for byte, so any change to these bytes on the way through
        // the upload fails the test.
        Byte[] fichero = new Byte[] { 0x89, 0x50, 0x4E, 0x47, 0x00, 0xFF, 0x10, 0x0D, 0x0A };
        Navegador navegador = new Navegador().Entrar("usuario@grsalas.es", "usuario").Abrir("SeleccionarImagen.aspx");
        Assert.Equal("Seleccionar fichero", navegador.Texto("lblTitulo"));
        // Null means no element id on this page ends in LinkReservar.
        Assert.Null(navegador.Texto("LinkReservar"));

        navegador.EnviarFichero("plano.png", fichero, "Guardar", "Guardar");
        Assert.Contains("window.parent.ActualizaBusquedaFichero();", navegador.Html);

        Assert.Equal(fichero, navegador.Abrir("MuestraImagen.aspx").Bytes);
    }

    [Fact]
    public void GuardarSinFicheroAvisaYSalirCierra()
    {
        Navegador navegador = new Navegador().Entrar("usuario@grsalas.es", "usuario").Abrir("SeleccionarImagen.aspx");

        // An empty file name still sends a FileUpload1 part, because EnviarFichero skips that part
        // only when the name is null.
        Assert.Contains("alert('Debe seleccionar un fichero');", navegador.EnviarFichero("", new Byte[0], "Guardar", "Guardar").Html);
        Assert.Contains("window.parent.$.modal.close();", navegador.Enviar("Salir", "Salir").Html);
    }

    [Fact]
    public void PruebasExternasLlevaAlInicio()
    {
        Navegador navegador = new Navegador().Entrar("usuario@grsalas.es", "usuario").Abrir("pruebasExternas.aspx");

        navegador.Enviar("BValidar", "Validar");

        // The signed-in name label confirms the page ended on a page with the master layout and
        // the same session.
        Assert.Equal("Luis Martín (usuario@grsalas.es)", navegador.Texto("lblNombreActual"));
    }
}
