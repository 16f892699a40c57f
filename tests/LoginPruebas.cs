/*
 * End-to-end tests of sign-in, sign-out and language switching. Each test starts a new Navegador,
 * so each has its own cookies and session on the running site. The tests check the rendered
 * labels, the menu entries, the final URL and, after a successful sign-in, the log file named by
 * GRSALAS_LOG.
 */
using System;
using System.IO;
using Xunit;

public class LoginPruebas
{
    [Fact]
    public void EntrarLlevaAlInicioConElNombreYElMenu()
    {
        Navegador navegador = new Navegador().Abrir("Login.aspx");
        Assert.Equal("Acceso al sistema", navegador.Texto("Label4"));
        // The English language link checked here is the one the language test below opens.
        Assert.Contains("href='CambiarIdioma.aspx?lan=en-GB'", navegador.Html);

        // Enviar merges these server control names with the hidden __ fields copied from the login
        // page before posting.
        navegador.Enviar("UsuarioTextBox", "responsable@grsalas.es", "ContrasenaTextBox", "responsable", "AceptarSbm", "OK");

        Assert.EndsWith("/Default.aspx", navegador.Url.AbsolutePath);
        Assert.Equal("Ana García (responsable@grsalas.es)", navegador.Texto("lblNombreActual"));
        // The responsable account gets four entries in this order, while the invitado test below
        // gets only one.
        Assert.Equal(new[] { "Inicio", "Seleccionar fichero", "Pruebas externas", "Mis preferencias" }, navegador.Menu());
        Assert.Equal("Usuario", navegador.Texto("Label1"));
        // GRSALAS_LOG must name the file that receives the site's log entries. If it is unset,
        // File.ReadAllText receives null and the test errors.
        Assert.Contains("Login responsable@grsalas.es", File.ReadAllText(Environment.GetEnvironmentVariable("GRSALAS_LOG")));
    }

    [Fact]
    public void EntrarConErrorSeQuedaEnElLogin()
    {
        Navegador navegador = new Navegador().Entrar("responsable@grsalas.es", "otra");
        Assert.EndsWith("/Login.aspx", navegador.Url.AbsolutePath);
        // The text after the prefix is the part after 'err:' in the validation service's answer
        // for a wrong password.
        Assert.Equal("Error al acceder: Contraseña incorrecta", navegador.Texto("trMessage"));

        // Empty credentials match no line in the user directory, so the message becomes the
        // unknown-user one and no name label appears.
        navegador.Entrar("", "");
        Assert.Equal("Error al acceder: Usuario desconocido", navegador.Texto("trMessage"));
        Assert.Null(navegador.Texto("lblNombreActual"));
    }

    [Fact]
    public void EntrarVuelveALaPaginaQuePidioElLogin()
    {
        // The redirect to login is followed by the handler, so Url already holds the final
        // address.
        Navegador navegador = new Navegador().Abrir("ReservaExt.aspx");
        Assert.EndsWith("/Login.aspx", navegador.Url.AbsolutePath);

        navegador.Enviar("UsuarioTextBox", "usuario@grsalas.es", "ContrasenaTextBox", "usuario", "AceptarSbm", "OK");

        // After sign-in the site returns to the page first asked for. Without an ID parameter that
        // page reports that no action was given.
        Assert.EndsWith("/ReservaExt.aspx", navegador.Url.AbsolutePath);
        Assert.Equal("No se ha indicado ninguna gestión", navegador.Texto("label1"));
    }

    [Fact]
    public void UsuarioSoloDelDirectorioVeSoloSusPreferencias()
    {
        Navegador navegador = new Navegador().Entrar("invitado@grsalas.es", "invitado");

        Assert.Equal("Eva Sanz (invitado@grsalas.es)", navegador.Texto("lblNombreActual"));
        // Only the preferences entry is shown for this account.
        Assert.Equal(new[] { "Mis preferencias" }, navegador.Menu());
    }

    [Fact]
    public void CambiarIdiomaSeGuardaEnLaSesionYEnLaCookie()
    {
        // Leer sends Login.aspx as Referer, and the language switch ends back on Login.aspx.
        Navegador navegador = new Navegador().Abrir("Login.aspx").Abrir("CambiarIdioma.aspx?lan=en-GB");
        Assert.EndsWith("/Login.aspx", navegador.Url.AbsolutePath);
        Assert.Equal("System access", navegador.Texto("Label4"));

        Navegador otraSesion = new Navegador();
        // Only the GRSalas cookie is carried over, not the session cookie. The English menu after
        // a fresh sign-in therefore comes from that cookie.
        otraSesion.Cookies.Add(navegador.Cookies.GetCookies(navegador.Url)["GRSalas"]);
        otraSesion.Entrar("usuario@grsalas.es", "usuario");
        Assert.Equal(new[] { "Home", "Select file", "External tests", "My preferences" }, otraSesion.Menu());
        Assert.Equal("User", otraSesion.Texto("Label1"));

        // Posting the second flag item's link as event target switches the labels without a
        // sign-in; here the password label turns English.
        Navegador conBandera = new Navegador().Abrir("Login.aspx").Enviar("__EVENTTARGET", "RpBanderas$ctl01$ctl00");
        Assert.Equal("Password", conBandera.Texto("Label6"));
    }

    [Fact]
    public void SalirCierraLaSesion()
    {
        Navegador navegador = new Navegador().Entrar("usuario@grsalas.es", "usuario");

        // ctl00$btnSalir is the master page's sign-out control, posted as the event target.
        navegador.Enviar("__EVENTTARGET", "ctl00$btnSalir");

        Assert.EndsWith("/Login.aspx", navegador.Url.AbsolutePath);
        // A later request for Default.aspx is sent back to login as well, so the session is gone
        // and not just the page.
        Assert.EndsWith("/Login.aspx", navegador.Abrir("Default.aspx").Url.AbsolutePath);
    }
}
