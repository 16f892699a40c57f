/*
 * Builds the shared page frame for a signed-in user: on first load it caches the menu language
 * list in session, fills the main menu from stored menu entries translated to the session
 * language, and shows the user's name and email. It also handles sign-out, lets content pages make
 * a control do a full postback through the shared update panel, and looks up global resource
 * strings.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RALVAVEX.GRSalas.BC;
using System.Web.UI.WebControls.Adapters;
using System.Collections.Generic;

public partial class MasterPage : System.Web.UI.MasterPage, IMasterPage
{
    protected string strAppTimeOut = ConfigurationManager.AppSettings["TimeOut"];
    private string formatoFecha = "dd/MM/yyyy";
    private string formatoDecimal = ",";
    private string formatoSeparadorMiles= ".";

    protected void Page_Load(object sender, EventArgs e)
    {
        string userAgent = Request.UserAgent ?? string.Empty;
        // When the user agent contains AppleWebKit, Unknown or Chrome, the registered control
        // adapters are cleared so controls render without them.
        if (userAgent.IndexOf("AppleWebKit") > 0
            || userAgent.IndexOf("Unknown") > 0
            || userAgent.IndexOf("Chrome") > 0
            )
        {
            Request.Browser.Adapters.Clear();
        }

        if (!Page.IsPostBack)
        {
            #region MENU
            // The language list is loaded at most once per session and then reused.
            if (Session["MENU_IDIOMA"] == null)
            {
                //Inicializo lista de idiomas para menu
                List<IDIOMA> li = IDIOMA.Lista();
                Session.Add("MENU_IDIOMA", li);
            }
            #endregion
            // The menu and user label are filled only when a user is in session, and only on the
            // first request, not on postbacks.
            if(Session["USUARIO_SESION"] != null)
            {
                USUARIO us = (USUARIO)Session["USUARIO_SESION"];
                LlenaMenu(us);

                lblNombreActual.Text = us.NOMBRE + " " + us.APELLIDO1 +
                    " (" + us.EMAIL + ")";
            }
        }
    }

    protected void btnSalir_Click(object sender, EventArgs e)
    {
        //Cerrar una sesión
        Session.RemoveAll();
        // The session is emptied and the forms authentication ticket removed before a permanent
        // (301) redirect to the start page.
        FormsAuthentication.SignOut();
        Response.RedirectPermanent("~/Default.aspx");
    }

    private void LlenaMenu(USUARIO user)
    {
        List<MENU> menu = MENU.Lista();

        string cultura;
        // Stored menu entries are added only for a user with a positive id who is active; the
        // preferences item below is appended in every case.
        if (user.ID_USUARIO > 0 && user.ACTIVO)
        {     
            // With no language chosen yet, the configured default is stored in session, so later
            // requests reuse it.
            if (Session["IDIOMA"] == null)
                Session.Add("IDIOMA", ConfigurationManager.AppSettings["IdiomaPorDefecto"].ToString());

            cultura = Session["IDIOMA"].ToString();

            for (int i = 0; i <= menu.Count - 1; i++)
            {
                MenuItem mi = new MenuItem();
                mi.Value = menu[i].ID_MENU.ToString();
                mi.ImageUrl = menu[i].IMAGE;
                mi.NavigateUrl = menu[i].URL;
                mi.Text = menu[i].TEXTO;
                mi.Selected = false;

                // The first translation whose culture equals the session culture replaces the base
                // text; if none matches, TEXTO stays.
                for (int j = 0; j <= menu[i].MENU_IDIOMA.Count - 1; j++)
                {
                    if (menu[i].MENU_IDIOMA[j].IDIOMA.CULTURA == cultura)
                    {
                        mi.Text = menu[i].MENU_IDIOMA[j].TEXTO;
                        break;
                    }
                }

                MenuPrincipal.Items.Add(mi);
            }
        }

        MenuItem miPreferencias = new MenuItem();
        miPreferencias.Value = "1";
        miPreferencias.NavigateUrl = "~/Preferencia.aspx";
        miPreferencias.Text = Resources.Resource.MisPreferencias;
        miPreferencias.ImageUrl = null;
        miPreferencias.Selected = false;

        MenuPrincipal.Items.Add(miPreferencias);

    }

    public void RegistrarTrigger(Control sender)
    {
        // A PostBackTrigger makes the given control post the whole page instead of doing a partial
        // update inside UpdatePanelGeneral.
        UpdatePanelTrigger upanelTrigger = new PostBackTrigger()
        {
            ControlID = sender.UniqueID
        };

        UpdatePanelGeneral.Triggers.Add(upanelTrigger);        
    }

    public string rmGlobal(string clave)
    {
        string sValor = clave;
        try
        {
            // A missing key gives an empty string, since Convert.ToString of null returns
            // string.Empty.
            sValor = Convert.ToString(GetGlobalResourceObject("Resource", clave));
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message);
        }
        return sValor;
    }
}
