/*
 * Processes an encrypted ID request parameter for managing a booking occurrence or a requested
 * resource type. The ID is decrypted with a key file under ~/Claves into a ';'-separated array:
 * index 1 is the action, 2 the booking id, 3 the occurrence number and 4 the resource type id.
 * That array is stored in the session under a key derived from the ID and described in the labels
 * on first load. The Aceptar and Cancelar buttons read it back, run AceptaReserva, GestionaRecurso
 * or CancelaReserva, then show the finished message and remove the session entry. A Rep value
 * replaces the occurrence number wherever it is read.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using RALVAVEX.GRSalas.BC;

using Ralsara.Criptography;
public partial class ReservaExt : PageBase
{
    /// <summary>
    /// Clave de sesión de la gestión, propia de cada enlace, para que las pestañas no se pisen
    /// </summary>
    private String ClaveGestion
    {
        // The key is built from the raw ID value, before Page_Load swaps spaces for '+', so it
        // matches on any request that carries the same ID.
        get
        {
            return "ArrayGestion" + Request.Params["ID"];
        }
    }

    protected void Page_PreInit(object sender, EventArgs e)
    {
        //Modifica el navegador cuando detecta WebKit
        if (Request.UserAgent.IndexOf("AppleWebKit") > 0 || Request.UserAgent.IndexOf("Unknown") > 0 || Request.UserAgent.IndexOf("Chrome") > 0)
        {
            Request.Browser.Adapters.Clear();
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Salir closes the browser window on the client.
            cmdSalir.Attributes.Add("onClick", "window.close();");

            if (Request.Params["ID"] != null)
            {
                // A '+' in a query string is decoded as a space, so spaces are turned back into
                // '+' to restore the encrypted text.
                String strCifrado = Request.Params["ID"].Replace(" ", "+");
                // Decryption uses the key file named by the ficheroClaves setting inside the
                // site's Claves folder. An empty result leaves the page with its markup defaults.
                strCifrado = Ralsara.Criptography.Criptography.Descifrar(strCifrado, string.Format("{0}\\{1}", Server.MapPath("~/Claves"), System.Configuration.ConfigurationManager.AppSettings["ficheroClaves"].ToString()));
                if (!String.IsNullOrEmpty(strCifrado))
                {
                    // Example: "x;GestionReserva;120;3" gives action GestionReserva, booking 120
                    // and occurrence 3; element 0 is not read. GestionTipoRecurso arrays carry a
                    // fifth element holding the resource type id.
                    String[] ArrayGestion = strCifrado.Split(Convert.ToChar(";"));
                    // The array is stored before any check so the button handlers can act on the
                    // same values after postback.
                    Session.Add(ClaveGestion, ArrayGestion);

                    // Arrays shorter than the indexes read below make those reads throw.
                    if (ArrayGestion.Count() > 0)
                    {
                        //Actualiza el botón de "Cancelar reserva" por el "Salir"
                        cmdSalir.Text = Resources.Resource.Salir;
                        String strPagina = ArrayGestion[1];
                        Int32 intRepeticion = 1;

                        switch (strPagina)
                        {
                            case "GestionReserva":
                                // A Rep parameter replaces the linked occurrence; for example,
                                // Rep=5 acts on occurrence 5.
                                intRepeticion = Convert.ToInt32(ArrayGestion[3]);
                                if (Request.Params["Rep"] != null)
                                {
                                    intRepeticion = int.Parse(Request.Params["Rep"]);
                                }
                                RESERVA reserva = new RESERVA(Convert.ToInt32(ArrayGestion[2]));
                                RESERVA_REPETICION reservaRepeticion = reserva.ObtenerRepeticion(intRepeticion);
                                if (reservaRepeticion != null)
                                {
                                    // Only occurrences in state 'P' can still be managed; any
                                    // other state shows the already-handled message.
                                    if (reservaRepeticion.ESTADO == 'P')
                                    {
                                        // A session user is needed for the manager check below. A
                                        // redirect with true ends the response, so that check
                                        // never runs with a null user.
                                        USUARIO usuario = (USUARIO)Session["USUARIO_SESION"];
                                        if (usuario == null)
                                        {
                                            //La sesión ha caducado con el acceso aún válido: se vuelve a entrar y se regresa al enlace
                                            Response.Redirect("Login.aspx?ReturnUrl=" + Server.UrlEncode(Request.RawUrl), true);
                                        }
                                        if (reservaRepeticion.SALA.EMAIL_RESPONSABLE.Contains(usuario.EMAIL))
                                        {
                                            label1.Text = Resources.Resource.SolicitudReservaPteGestion;
                                            label1a.Text = Resources.Resource.Ubicacion + ": " + reservaRepeticion.RESERVA.SALA.EDIFICIO.DESC_EDIFICIO + " " + reservaRepeticion.RESERVA.SALA.DESC_SALA + " " + reservaRepeticion.RESERVA.SALA.UBICACION;
                                            label2.Text = Resources.Resource.Solicitante + ": " + reservaRepeticion.RESERVA.EMAIL_SOLICITANTE;
                                            // When requester and petitioner differ, label3 shows
                                            // the petitioner and the date moves to label4.
                                            // Otherwise label3 shows the date and label4 is
                                            // hidden.
                                            if (reservaRepeticion.RESERVA.EMAIL_SOLICITANTE != reservaRepeticion.RESERVA.EMAIL_PETICIONARIO)
                                            {
                                                label3.Text = Resources.Resource.Peticionario + ": " + reservaRepeticion.RESERVA.EMAIL_PETICIONARIO;
                                                // Example: a slot from 9:05 to 10:30 renders "09:05
                                                // - 10:30" after the long date in the resource
                                                // culture.
                                                label4.Text = Resources.Resource.Fecha + ": " + reservaRepeticion.FECHA.ToString(Resources.Resource.Culture.DateTimeFormat.LongDatePattern) + " " + reservaRepeticion.HORA_INI.Hours.ToString("00") + ":" + reservaRepeticion.HORA_INI.Minutes.ToString("00") + " - " + reservaRepeticion.HORA_FIN.Hours.ToString("00") + ":" + reservaRepeticion.HORA_FIN.Minutes.ToString("00");
                                            }
                                            else
                                            {
                                                label3.Text = Resources.Resource.Fecha + ": " + reservaRepeticion.FECHA.ToString(Resources.Resource.Culture.DateTimeFormat.LongDatePattern) + " " + reservaRepeticion.HORA_INI.Hours.ToString("00") + ":" + reservaRepeticion.HORA_INI.Minutes.ToString("00") + " - " + reservaRepeticion.HORA_FIN.Hours.ToString("00") + ":" + reservaRepeticion.HORA_FIN.Minutes.ToString("00");
                                                label4.Visible = false;
                                            }
                                            // Both action buttons appear only for a manager of a
                                            // pending occurrence.
                                            label5.Visible = false;
                                            cmdAceptar.Visible = true;
                                            cmdCancelar.Visible = true;
                                            cmdAceptar.Text = Resources.Resource.AceptarReserva;
                                            cmdCancelar.Text = Resources.Resource.CancelarReserva;
                                        }
                                        else { 
                                            label1.Text = String.Format(Resources.Resource.errNoResponsableSala, reservaRepeticion.SALA.DESC_SALA);
                                            label2.Visible = false;
                                            label3.Visible = false;
                                            label4.Visible = false;
                                            label5.Visible = false;                                        
                                        
                                        }
                                    }
                                    else
                                    {
                                        label1.Text = Resources.Resource.ErrorGestionyaRealizada;
                                        label2.Visible = false;
                                        label3.Visible = false;
                                        label4.Visible = false;
                                        label5.Visible = false;
                                    }
                                }
                                else
                                {
                                    label1.Text = Resources.Resource.ErrorReservaInexistente;
                                    label2.Visible = false;
                                    label3.Visible = false;
                                    label4.Visible = false;
                                    label5.Visible = false;
                                }
                                break;
                            case "GestionTipoRecurso":
                                // Resource arrays need element 4, the resource type id, to pick
                                // the resource line within the occurrence.
                                RESERVA reservaREC = new RESERVA(Convert.ToInt32(ArrayGestion[2]));
                                intRepeticion = Convert.ToInt32(ArrayGestion[3]);
                                if (Request.Params["Rep"] != null)
                                {
                                    intRepeticion = int.Parse(Request.Params["Rep"]);
                                }
                                RESERVA_REPETICION_TIPO_RECURSO reservaRepeticionTipoRecurso = reservaREC.ObtenerRepeticionTipoRecurso(intRepeticion, Convert.ToInt32(ArrayGestion[4]));
                                if (reservaRepeticionTipoRecurso != null)
                                {
                                    // Once GESTIONADO is set, the page only shows the
                                    // already-handled message.
                                    if (!reservaRepeticionTipoRecurso.GESTIONADO)
                                    {
                                        label1.Text = Resources.Resource.SolicitudRecursoPteGestion + ": " + reservaRepeticionTipoRecurso.TIPO_RECURSO.DESC_TIPO_RECURSO;
                                        label2.Text = Resources.Resource.Reservas + ": " + reservaREC.SALA.EDIFICIO.DESC_EDIFICIO + " " + reservaREC.SALA.DESC_SALA + " " + reservaREC.SALA.UBICACION;
                                        label3.Text = Resources.Resource.Solicitante + ": " + reservaREC.EMAIL_SOLICITANTE;
                                        if (reservaREC.EMAIL_SOLICITANTE != reservaREC.EMAIL_PETICIONARIO)
                                        {
                                            label4.Text = Resources.Resource.Peticionario + ": " + reservaREC.EMAIL_PETICIONARIO;
                                            label5.Text = Resources.Resource.Fecha + ": " + reservaRepeticionTipoRecurso.RESERVA_REPETICION.FECHA.ToString(Resources.Resource.Culture.DateTimeFormat.LongDatePattern) + " " + reservaRepeticionTipoRecurso.RESERVA_REPETICION.HORA_INI.Hours.ToString("00") + ":" + reservaRepeticionTipoRecurso.RESERVA_REPETICION.HORA_INI.Minutes.ToString("00") + " >> " + reservaRepeticionTipoRecurso.RESERVA_REPETICION.HORA_FIN.Hours.ToString("00") + ":" + reservaRepeticionTipoRecurso.RESERVA_REPETICION.HORA_FIN.Minutes.ToString("00");
                                        }
                                        else
                                        {
                                            label4.Text = Resources.Resource.Fecha + ": " + reservaRepeticionTipoRecurso.RESERVA_REPETICION.FECHA.ToString(Resources.Resource.Culture.DateTimeFormat.LongDatePattern) + " " + reservaRepeticionTipoRecurso.RESERVA_REPETICION.HORA_INI.Hours.ToString("00") + ":" + reservaRepeticionTipoRecurso.RESERVA_REPETICION.HORA_INI.Minutes.ToString("00") + " >> " + reservaRepeticionTipoRecurso.RESERVA_REPETICION.HORA_FIN.Hours.ToString("00") + ":" + reservaRepeticionTipoRecurso.RESERVA_REPETICION.HORA_FIN.Minutes.ToString("00");
                                            label5.Visible = false;
                                        }
                                        // Only the accept button is shown here. cmdAceptar_Click
                                        // routes it to GestionaRecurso because the action name
                                        // matches.
                                        cmdAceptar.Visible = true;
                                        cmdAceptar.Text = Resources.Resource.GestionarRecurso;
                                    }
                                    else
                                    {
                                        label1.Text = Resources.Resource.ErrorGestionyaRealizada;
                                        label2.Visible = false;
                                        label3.Visible = false;
                                        label4.Visible = false;
                                        label5.Visible = false;
                                    }

                                }
                                else
                                {
                                    // A missing resource line hides every label, so no message is
                                    // shown.
                                    label1.Visible = false;
                                    label2.Visible = false;
                                    label3.Visible = false;
                                    label4.Visible = false;
                                    label5.Visible = false;
                                }
                                break;
                            // Any other action name shows the already-handled message.
                            default:
                                label1.Text = Resources.Resource.ErrorGestionyaRealizada;
                                label2.Visible = false;
                                label3.Visible = false;
                                label4.Visible = false;
                                label5.Visible = false;
                                break;

                        }
                    }
                }
            }
            else
            {
                // A request with no ID parameter shows the generic management error.
                label1.Text = Resources.Resource.ErrorGestion;
                label2.Visible = false;
                label3.Visible = false;
                label4.Visible = false;
                label5.Visible = false;
            }
        }
    }

    /// <summary>
    /// Reloads the booking and occurrence instead of relying on what the page showed, and accepts
    /// only while the state is still 'P'. A repeated click or a change made in between therefore
    /// does nothing. Business errors are displayed, and the session entry is removed whatever
    /// happens.
    /// </summary>
    private void AceptaReserva(string[] ArrayGestion)
    {
        try
        {
            RESERVA reserva = new RESERVA(Convert.ToInt32(ArrayGestion[2]));
            Int32 intRepeticion = Convert.ToInt32(ArrayGestion[3]);
            if (Request.Params["Rep"] != null)
            {
                intRepeticion = int.Parse(Request.Params["Rep"]);
            }
            RESERVA_REPETICION reservaRepeticion = reserva.ObtenerRepeticion(intRepeticion);
            if (reservaRepeticion.ESTADO == 'P')
            {
                reserva.AceptaReservaExternamente(reservaRepeticion);
            }
        }
        catch (Ralsara.ExceptionManagement.BusinessException be)
        {
            base.MostrarMensajeError(be.Message);
        }
        finally
        {
            // Removing the entry in finally stops the same array from driving another action, even
            // after an error.
            Session.Remove(ClaveGestion);
        }
    }

    /// <summary>
    /// Same steps as AceptaReserva, but calls CancelaReservaExternamente, again only for state 'P'.
    /// </summary>
    private void CancelaReserva(string[] ArrayGestion)
    {

        try
        {
            //Cancelar Reserva
            Int32 intRepeticion = Convert.ToInt32(ArrayGestion[3]);
            if (Request.Params["Rep"] != null)
            {
                intRepeticion = int.Parse(Request.Params["Rep"]);
            }
            RESERVA reserva = new RESERVA(Convert.ToInt32(ArrayGestion[2]));
            RESERVA_REPETICION reservaRepeticion = reserva.ObtenerRepeticion(intRepeticion);
            if (reservaRepeticion.ESTADO == 'P')
            {
                reserva.CancelaReservaExternamente(reservaRepeticion);
            }
        }
        catch (Ralsara.ExceptionManagement.BusinessException be)
        {
            base.MostrarMensajeError(be.Message);
        }
        finally
        {
            Session.Remove(ClaveGestion);
        }
    }

    /// <summary>
    /// Handles the resource line only if it exists and is not yet GESTIONADO. A missing line shows
    /// the already-handled message instead.
    /// </summary>
    private void GestionaRecurso(string[] ArrayGestion)
    {
        try
        {
            RESERVA reserva = new RESERVA(Convert.ToInt32(ArrayGestion[2]));
            Int32 intRepeticion = Convert.ToInt32(ArrayGestion[3]);
            if (Request.Params["Rep"] != null)
            {
                intRepeticion = int.Parse(Request.Params["Rep"]);
            }
            RESERVA_REPETICION_TIPO_RECURSO reservaRepeticionTipoRecurso = reserva.ObtenerRepeticionTipoRecurso(intRepeticion, Convert.ToInt32(ArrayGestion[4]));
            if (reservaRepeticionTipoRecurso != null)
            {

                if (!reservaRepeticionTipoRecurso.GESTIONADO)
                {
                    reserva.GestionaRecurso(reservaRepeticionTipoRecurso);
                }
            }
            else
            {
                label1.Text = Resources.Resource.ErrorGestionyaRealizada;
                label2.Visible = false;
                label3.Visible = false;
                label4.Visible = false;
                label5.Visible = false;
            }
        }
        catch (Ralsara.ExceptionManagement.BusinessException be)
        {
            base.MostrarMensajeError(be.Message);
        }
        finally
        {
            Session.Remove(ClaveGestion);
        }
    }

    protected void cmdAceptar_Click(object sender, EventArgs e)
    {
        // A missing entry, for example after the session expired or once the action has already
        // run, makes the click do nothing.
        if (Session[ClaveGestion] != null)
        {
            string[] ArrayGestion = (string[])Session[ClaveGestion];
            // The action is matched without regard to case. Any other value, including
            // GestionReserva, is treated as accepting the booking.
            if (ArrayGestion[1].ToLower() == "gestiontiporecurso")
            {
                GestionaRecurso(ArrayGestion);
            }
            else
            {
                AceptaReserva(ArrayGestion);
            }
            //Mostrar mensaje de proceso terminado
            label1.Text = Resources.Resource.ProcesoFinalizado;
            label2.Visible = false;
            label3.Visible = false;
            label4.Visible = false;
            label5.Visible = false;
            cmdAceptar.Visible = false;
            cmdCancelar.Visible = false;

            // The helpers have already removed the entry in finally; removing a key that is no
            // longer present is allowed.
            Session.Remove(ClaveGestion);
        }
    }

    protected void cmdCancelar_Click(object sender, EventArgs e)
    {
        // When the entry is gone this returns early and leaves the labels and buttons unchanged.
        string[] ArrayGestion = (string[])Session[ClaveGestion];
        if (ArrayGestion == null)
        {
            return;
        }
        // Cancelling always applies to the booking occurrence; resource lines have no cancel path
        // here.
        CancelaReserva(ArrayGestion);
        cmdAceptar.Visible = false;
        cmdCancelar.Visible = false;
        //Mostrar mensaje de proceso terminado
        label1.Text = Resources.Resource.ProcesoFinalizado;
        label2.Visible = false;
        label3.Visible = false;
        label4.Visible = false;
        label5.Visible = false;
        Session.Remove(ClaveGestion);

    }
}
