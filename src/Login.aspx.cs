/*
 * Login page that shows the form in the session language and checks credentials against the
 * WSValidacion web service. On first load it restores the language from cookies or the configured
 * default, labels the form and renders the language menu and flag repeater from IDIOMA.Lista().
 * Submitting calls ValidarUsuario, which puts the user in the session and loads master data
 * through ValidarRALVAVEXMaster. Only when that leaves PAISES_SESION set does it issue the
 * forms-authentication ticket and redirect. Errors appear in trMessage, either from the service
 * reply or from an "error" query value.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ralsara.LOG;
using System.Reflection;
using System.Globalization;
using Ralsara.ExceptionManagement;
using System.Collections.Generic;
using RALVAVEX.GRSalas.BC;
using System.Linq;
using System.Text;

public partial class Login : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            GetCookies(true);
            InitializeCulture();

            String strIdioma = String.Empty;
            // The configured default is stored only when IDIOMA is still missing after the cookie
            // read and culture set-up above, and it is then written back with SetCookies.
            if (Session["IDIOMA"] == null)
            {
                Session.Add("IDIOMA", System.Configuration.ConfigurationManager.AppSettings["IdiomaPorDefecto"].ToString());
                SetCookies();
            }
            // The resource culture is set explicitly so the three labels below come out in the
            // session language.
            Resources.Resource.Culture = new CultureInfo(Session["IDIOMA"].ToString());
            strIdioma = Session["IDIOMA"].ToString();

            Label4.Text = Resources.Resource.AccesoSistema;
            Label5.Text = Resources.Resource.Usuario;
            Label6.Text = Resources.Resource.Contraseña;

            CargarIdiomas(strIdioma);
            CargarBanderas();
        }

        // This runs on every request, not only the first load, so an error passed in the query
        // string stays shown.
        if (!string.IsNullOrEmpty(Request.QueryString["error"]))
        {
            trMessage.InnerText = Request.QueryString["error"];
            trMessage.Style.Add("display", "");
        }
    }

    /// <summary>
    /// Builds the language drop-down as raw HTML into idiomasBanderas. The header shows the current
    /// culture's two-letter code and flag, followed by one link per listed language to
    /// CambiarIdioma.aspx?lan=&lt;culture&gt;. Nothing is rendered when the list is null or empty,
    /// or when the current culture is not in it.
    /// </summary>
    private void CargarIdiomas(String cultura)
    {
        List<IDIOMA> idiomas = IDIOMA.Lista();
        if (idiomas != null && idiomas.Count > 0)
        {
            StringBuilder sbHref = new StringBuilder();

            IDIOMA idio = idiomas.Where(r => r.CULTURA == cultura).FirstOrDefault();
            if (idio != null)
            {
                // Example: culture "es-ES" yields "ES", used both as the label and in the image
                // name ES-flag.gif. A culture shorter than two characters would make Substring
                // throw.
                String isoIdiomaAbv = idio.CULTURA.Substring(0, 2).ToUpper();

                sbHref.Append("<ul class='menu_fav_leng'>");
                sbHref.Append("<li class='but_leng'>");
                sbHref.Append("<a name=''>" + isoIdiomaAbv + " <img src='App_Themes/img/" + isoIdiomaAbv + "-flag.gif'></a>");
                // runat attributes inside a literal string are sent to the browser as plain HTML
                // and do not become server controls.
                sbHref.Append("<ul class='menu_leng' id='menuIdioma' runat='server' style='display: none;'>");

                foreach (IDIOMA idioma in idiomas)
                {
                    isoIdiomaAbv = idioma.CULTURA.Substring(0, 2).ToUpper();
                    String LIID = "li_" + isoIdiomaAbv;
                    sbHref.Append("<li id='" + LIID + "' class='' runat='server' style='text-align:left'>");
                    sbHref.Append("<a name='' href='CambiarIdioma.aspx?lan=" + idioma.CULTURA + "'>");
                    sbHref.Append(isoIdiomaAbv);
                    sbHref.Append("</a>");
                    sbHref.Append("</li>");
                }
                sbHref.Append("</ul>");
                sbHref.Append("</li>");
                sbHref.Append("</ul>");
                this.idiomasBanderas.Text = sbHref.ToString();

            }
        }
    }

    /// <summary>
    /// The flag repeater is bound only when more than one language exists, so with a single
    /// language it stays empty.
    /// </summary>
    private void CargarBanderas()
    {
        if (IDIOMA.Lista().Count > 1)
        {
            this.RpBanderas.DataSource = IDIOMA.Lista();
            this.RpBanderas.DataBind();
        }
    }
    /// <summary>
    /// Each flag's CommandArgument is the culture handed to CambiarIdioma; Server.Transfer runs
    /// that page within the same request.
    /// </summary>
    public void RpBanderas_ItemCommand(Object source, RepeaterCommandEventArgs e)
    {
        Server.Transfer(String.Format("cambiaridioma.aspx?lan={0}", e.CommandArgument));
    }

    protected void AceptarSbm_Click(object sender, EventArgs e)
    {
        ValidarUsuario(UsuarioTextBox.Text, ContrasenaTextBox.Text);
    }

    /// <summary>
    /// Order matters: the service check comes first, then the session user, the language list and
    /// the master data, and the forms ticket is issued only after the master-data check passes.
    /// </summary>
    private void ValidarUsuario(String Email, String Password)
    {
        String AplicacionNombre = System.Configuration.ConfigurationManager.AppSettings["AplicacionNombre"].ToString();
        String AplicacionCodigo = System.Configuration.ConfigurationManager.AppSettings["AplicacionCodigo"].ToString();
        String AplicacionNumero = System.Configuration.ConfigurationManager.AppSettings["AplicacionNumero"].ToString();
        String resultado = string.Empty;

        try
        {
            WSValidacion.Validacion objWebService = new WSValidacion.Validacion();
            objWebService.Url = System.Configuration.ConfigurationManager.AppSettings["WSValidacion.Validacion"].ToString();
            resultado = objWebService.Validar(AplicacionNombre, Email, Password, Request.Url.AbsoluteUri, "0");
            // The service signals failure with a reply starting "err", and its first four
            // characters are dropped. For example, "err Usuario bloqueado" displays "Usuario
            // bloqueado". A reply of exactly "err" makes Substring throw, which lands in the catch
            // and redirects to Login.aspx.
            if (resultado.StartsWith("err"))
            {
                trMessage.InnerText = "Error al acceder: " + resultado.Substring(4, resultado.Length - 4);
                trMessage.Style.Add("display", "");
                return;
            }
            else
            {
                USUARIO user = new USUARIO(Email);
                if (user != null)
                {
                    // A user with no stored email is completed from ObtenerUsuario, reading the
                    // first row of the first table. An empty table would throw and end in the
                    // catch.
                    if (user.EMAIL == null || user.EMAIL == string.Empty)
                    {
                        DataSet usuario = objWebService.ObtenerUsuario(Email);
                        if (usuario != null)
                        {
                            user.EMAIL = usuario.Tables[0].Rows[0]["correo"].ToString();
                            user.NOMBRE = usuario.Tables[0].Rows[0]["nombre"].ToString();
                            user.APELLIDO1 = usuario.Tables[0].Rows[0]["apellido1"].ToString();
                            user.APELLIDO2 = usuario.Tables[0].Rows[0]["apellido2"].ToString();
                        }
                    }

                    // Other pages read the logged-in user from USUARIO_SESION.
                    Session.Add("USUARIO_SESION", user);
                }
                else
                {
                    DataSet usuario = objWebService.ObtenerUsuario(Email);
                    if (usuario != null)
                    {
                        user.EMAIL = usuario.Tables[0].Rows[0]["correo"].ToString();
                        user.NOMBRE = usuario.Tables[0].Rows[0]["nombre"].ToString();
                        user.APELLIDO1 = usuario.Tables[0].Rows[0]["apellido1"].ToString();
                        user.APELLIDO2 = usuario.Tables[0].Rows[0]["apellido2"].ToString();
                    }

                    Session.Add("USUARIO_SESION", user);
                }

                List<IDIOMA> idiomas = IDIOMA.Lista();
                Session.Add("MENU_IDIOMA", idiomas);

                // A missing PAISES_SESION after this call is treated below as a master-data
                // failure: ID_TOKEN is shown and the session is abandoned.
                ValidarRALVAVEXMaster(true, AplicacionCodigo, AplicacionNombre, Request.Url.AbsoluteUri);

                if (GetSessionObject("PAISES_SESION") == null)
                {
                    trMessage.InnerText = "Error al acceder a maestros: " + GetSessionObject("ID_TOKEN");
                    trMessage.Style.Add("display", "");
                    Session.Abandon();
                }
                else
                {
                    // Both branches issue a non-persistent forms ticket for user.EMAIL. Without
                    // ReturnUrl an explicit redirect to Default.aspx follows; with it,
                    // RedirectFromLoginPage sends the user back there.
                    if (string.IsNullOrEmpty(Request.QueryString["ReturnUrl"]))
                    {
                        FormsAuthentication.RedirectFromLoginPage(user.EMAIL, false);
                        Response.Redirect("Default.aspx", false);
                    }
                    else
                    {
                        FormsAuthentication.RedirectFromLoginPage(user.EMAIL, false);
                    }
                }

                // This runs after either branch above, because none of the redirects there ends
                // the response.
                LogEntry myLogEntryAcceso = new LogEntry(LogType.Authorization, System.Configuration.ConfigurationManager.AppSettings["AplicacionNombre"].ToString(), MethodBase.GetCurrentMethod().ReflectedType.FullName, MethodBase.GetCurrentMethod().Name, user.EMAIL, "Login " + user.EMAIL);
            }
        }
        catch (Exception ex)
        {
            LogEntry myLogEntryExcepcion = new LogEntry(LogType.Exception, System.Configuration.ConfigurationManager.AppSettings["AplicacionNombre"].ToString(), MethodBase.GetCurrentMethod().ReflectedType.FullName, MethodBase.GetCurrentMethod().Name, "", ex.Message);
            // Any exception is logged and the user is sent back to Login.aspx with no message;
            // endResponse true stops the page here.
            Response.Redirect("Login.aspx", true);
        }

    }
}
