/*
 * Tests the page that handles encrypted management links for reservations and requested resources.
 * Each test inserts its own reservation under a distinct id straight into the database. It then
 * opens ReservaExt.aspx with an ID built by Navegador.Cifrar from a semicolon list of an action
 * name and ids. Finally it posts the accept or cancel button and checks the page labels and the
 * stored state. An optional Rep parameter outside the encrypted ID picks another occurrence.
 */
using System;
using Xunit;

public class ReservaExtPruebas
{
    /// <summary>
    /// Full postback names of the page's buttons inside the master page's content placeholder. The
    /// accept button also confirms resource handling.
    /// </summary>
    private const String Aceptar = "ctl00$ContentPlaceHolder1$cmdAceptar";
    private const String Cancelar = "ctl00$ContentPlaceHolder1$cmdCancelar";

    /// <summary>
    /// Una reserva pendiente en la Sala Azul (responsable@grsalas.es), con dos repeticiones y un proyector pedido para la primera.
    /// </summary>
    private static void CrearReserva(Int32 id)
    {
        // Inserts the reservation on room 1 with requester and petitioner. It adds occurrences 1
        // and 2, a week apart with the same times, both in state P. Resource type 1 is added for
        // occurrence 1, not yet handled.
        Navegador.Consultar(String.Format(
            "INSERT INTO reserva VALUES ({0}, 1, 'usuario@grsalas.es', 'cliente@empresa.com');" +
            "INSERT INTO reserva_repeticion VALUES ({0}, 1, 1, '2027-03-01', '09:30', '10:45', 'P'), ({0}, 2, 1, '2027-03-08', '09:30', '10:45', 'P');" +
            "INSERT INTO reserva_repeticion_tipo_recurso VALUES ({0}, 1, 1, FALSE);", id));
    }

    private static String Estado(Int32 id, Int32 repeticion)
    {
        // A missing occurrence returns null, which fails the Equal checks that use it.
        return (String)Navegador.Consultar(String.Format("SELECT estado FROM reserva_repeticion WHERE id_reserva = {0} AND repeticion = {1}", id, repeticion));
    }

    [Fact]
    public void ResponsableAceptaLaReserva()
    {
        CrearReserva(101);
        Navegador navegador = new Navegador().Entrar("responsable@grsalas.es", "responsable")
            .Abrir("ReservaExt.aspx?ID=" + Navegador.Cifrar("x;GestionReserva;101;1"));

        Assert.Equal("Solicitud de reserva pendiente de gestión", navegador.Texto("label1"));
        Assert.Equal("Ubicación: Edificio Central Sala Azul Planta 1", navegador.Texto("label1a"));
        Assert.Equal("Solicitante: usuario@grsalas.es", navegador.Texto("label2"));
        Assert.Equal("Peticionario: cliente@empresa.com", navegador.Texto("label3"));
        // Occurrence 1 in Spanish long date form, with start and end joined by ' - '.
        Assert.Equal("Fecha: lunes, 1 de marzo de 2027 09:30 - 10:45", navegador.Texto("label4"));

        // Only the occurrence from the link changes; occurrence 2 stays P.
        navegador.Enviar(Aceptar, "Aceptar reserva");

        Assert.Equal("Proceso finalizado", navegador.Texto("label1"));
        Assert.Equal("A", Estado(101, 1));
        Assert.Equal("P", Estado(101, 2));
    }

    [Fact]
    public void ResponsableCancelaLaRepeticionDeRep()
    {
        CrearReserva(102);
        // Rep=2 picks the second occurrence, which then shows in the date and is the one
        // cancelled.
        Navegador navegador = new Navegador().Entrar("responsable@grsalas.es", "responsable")
            .Abrir("ReservaExt.aspx?ID=" + Navegador.Cifrar("x;GestionReserva;102;1") + "&Rep=2");
        Assert.Equal("Fecha: lunes, 8 de marzo de 2027 09:30 - 10:45", navegador.Texto("label4"));

        navegador.Enviar(Cancelar, "Cancelar reserva");

        Assert.Equal("Proceso finalizado", navegador.Texto("label1"));
        Assert.Equal("P", Estado(102, 1));
        Assert.Equal("C", Estado(102, 2));
    }

    /// <summary>
    /// Enlaces abiertos en pestañas de la misma sesión: cada botón gestiona la reserva de su pestaña, y
    /// el que llega cuando otra pestaña ya ha gestionado el mismo enlace no rompe la página.
    /// </summary>
    [Fact]
    public void EnlacesEnVariasPestanas()
    {
        CrearReserva(105);
        CrearReserva(106);
        // All three tabs share one session. The second and third open the same link, so the third
        // post arrives after 106 is already cancelled.
        Navegador primera = new Navegador().Entrar("responsable@grsalas.es", "responsable")
            .Abrir("ReservaExt.aspx?ID=" + Navegador.Cifrar("x;GestionReserva;105;1"));
        Navegador segunda = primera.Pestana().Abrir("ReservaExt.aspx?ID=" + Navegador.Cifrar("x;GestionReserva;106;1"));
        Navegador tercera = primera.Pestana().Abrir("ReservaExt.aspx?ID=" + Navegador.Cifrar("x;GestionReserva;106;1"));

        // Cancelling in the first tab changes only 105, even though 106 was opened later in the
        // same session.
        primera.Enviar(Cancelar, "Cancelar reserva");
        Assert.Equal("C", Estado(105, 1));
        Assert.Equal("P", Estado(106, 1));

        segunda.Enviar(Cancelar, "Cancelar reserva");
        // The third post only has to come back with status 200 through Leer; 106 stays C.
        tercera.Enviar(Cancelar, "Cancelar reserva");
        Assert.Equal("C", Estado(106, 1));
    }

    [Fact]
    public void ReservaQueNoSePuedeGestionar()
    {
        CrearReserva(103);
        // This account does not manage Sala Azul, so the page refuses and renders no accept
        // button.
        Navegador otro = new Navegador().Entrar("usuario@grsalas.es", "usuario");
        Assert.Equal("No es responsable de la sala Sala Azul", otro.Abrir("ReservaExt.aspx?ID=" + Navegador.Cifrar("x;GestionReserva;103;1")).Texto("label1"));
        Assert.Null(otro.Texto("cmdAceptar"));

        Navegador responsable = new Navegador().Entrar("responsable@grsalas.es", "responsable");
        // An unknown reservation and an occurrence with no row (Rep=3) give the same message.
        Assert.Equal("La reserva no existe", responsable.Abrir("ReservaExt.aspx?ID=" + Navegador.Cifrar("x;GestionReserva;999;1")).Texto("label1"));
        Assert.Equal("La reserva no existe", responsable.Abrir("ReservaExt.aspx?ID=" + Navegador.Cifrar("x;GestionReserva;103;1") + "&Rep=3").Texto("label1"));
        // Dropping the first four characters of the escaped ID leaves text that does not give a
        // valid link. The page then shows an empty label1 and no buttons.
        Assert.Equal("", responsable.Abrir("ReservaExt.aspx?ID=" + Navegador.Cifrar("x;GestionReserva;103;1").Substring(4)).Texto("label1"));
        Assert.Null(responsable.Texto("cmdAceptar"));
        // None of the refused requests changed the stored state.
        Assert.Equal("P", Estado(103, 1));

        // La sesión caduca con el acceso aún válido: se vuelve a entrar y se regresa al enlace
        responsable.Cookies.GetCookies(responsable.Url)["ASP.NET_SessionId"].Expired = true;
        // Without a live session the link leads to the login form, and posting it returns to the
        // same link.
        responsable.Abrir("ReservaExt.aspx?ID=" + Navegador.Cifrar("x;GestionReserva;103;1"))
            .Enviar("UsuarioTextBox", "responsable@grsalas.es", "ContrasenaTextBox", "responsable", "AceptarSbm", "OK");
        Assert.Equal("Solicitud de reserva pendiente de gestión", responsable.Texto("label1"));

        // Changing the state outside the page makes the same link report that it was already
        // handled.
        Navegador.Consultar("UPDATE reserva_repeticion SET estado = 'A' WHERE id_reserva = 103 AND repeticion = 1");
        Assert.Equal("La gestión ya se ha realizado", responsable.Abrir("ReservaExt.aspx?ID=" + Navegador.Cifrar("x;GestionReserva;103;1")).Texto("label1"));
    }

    [Fact]
    public void ResponsableGestionaElRecurso()
    {
        CrearReserva(104);
        // Five fields: the resource action, reservation 104, occurrence 1 and resource type 1, the
        // projector that CrearReserva requested.
        String enlace = "ReservaExt.aspx?ID=" + Navegador.Cifrar("x;GestionTipoRecurso;104;1;1");
        Navegador navegador = new Navegador().Entrar("responsable@grsalas.es", "responsable").Abrir(enlace);
        Assert.Equal("Solicitud de recurso pendiente de gestión: Proyector", navegador.Texto("label1"));
        Assert.Equal("Reserva: Edificio Central Sala Azul Planta 1", navegador.Texto("label2"));
        // Resource pages join start and end with ' >> ' instead of ' - '.
        Assert.Equal("Fecha: lunes, 1 de marzo de 2027 09:30 >> 10:45", navegador.Texto("label5"));

        navegador.Enviar(Aceptar, "Gestionar recurso");

        Assert.Equal("Proceso finalizado", navegador.Texto("label1"));
        // ExecuteScalar returns the boolean column boxed, so it is compared with true as an
        // object.
        Assert.Equal(true, Navegador.Consultar("SELECT gestionado FROM reserva_repeticion_tipo_recurso WHERE id_reserva = 104"));
        // Reopening a link that was already handled gives the already-handled message.
        Assert.Equal("La gestión ya se ha realizado", navegador.Abrir(enlace).Texto("label1"));
    }
}
