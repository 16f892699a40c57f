/*
 * Stores the culture from the "lan" query value in the session under IDIOMA and saves it with
 * SetCookies. It then redirects back to the referring page when no "pag" value is given, or to
 * Default.aspx when one is.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class CambiarIdioma : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        String cultura = Request.QueryString["lan"];
        SetSessionObject("IDIOMA", cultura);
        SetCookies();

        String UrlSolicitante = Request.QueryString["pag"];
        //Proceden de la página de Login
        if (UrlSolicitante == null)
        {
            Response.Redirect(Request.UrlReferrer.ToString());
        }
        else
        {
            Response.Redirect("Default.aspx");
        }

    }
}
