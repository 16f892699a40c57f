/*
 * Keeps the chosen language in session under "IDIOMA" and saves and restores it in a "GRSalas"
 * cookie. It applies that language as the thread and resource culture early in each request. It
 * also queues browser alert messages and fills session values for the RALVAVEX masters check.
 * Culture is read only from the session, so a language restored by GetCookies takes effect the
 * next time InitializeCulture runs.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web;

/// <summary>
/// Página base de la aplicación: sesión, cookies, cultura y mensajes al usuario.
/// </summary>
public class PageBase : System.Web.UI.Page
{
    private const String NombreCookie = "GRSalas";

    public void SetSessionObject(String clave, Object valor)
    {
        Session[clave] = valor;
    }

    public Object GetSessionObject(String clave)
    {
        return Session[clave];
    }

    public void SetCookies()
    {
        HttpCookie cookie = new HttpCookie(NombreCookie);
        cookie["IDIOMA"] = Convert.ToString(Session["IDIOMA"]);
        // The cookie lasts one year from now and carries only the IDIOMA value.
        cookie.Expires = DateTime.Now.AddYears(1);
        Response.Cookies.Add(cookie);
    }

    public void GetCookies(Boolean sobrescribir)
    {
        HttpCookie cookie = Request.Cookies[NombreCookie];
        // The cookie's language is copied only when it is non-empty and either sobrescribir is
        // true or the session has no language yet.
        if (cookie != null && !String.IsNullOrEmpty(cookie["IDIOMA"]) && (sobrescribir || Session["IDIOMA"] == null))
        {
            Session["IDIOMA"] = cookie["IDIOMA"];
        }
    }

    protected override void InitializeCulture()
    {
        if (Session["IDIOMA"] == null)
        {
            // Falls back to the IdiomaPorDefecto app setting. The value must be a culture name
            // such as "es-ES", or the CultureInfo constructor throws.
            Session.Add("IDIOMA", ConfigurationManager.AppSettings["IdiomaPorDefecto"]);
        }
        CultureInfo cultura = new CultureInfo(Session["IDIOMA"].ToString());
        Thread.CurrentThread.CurrentCulture = cultura;
        Thread.CurrentThread.CurrentUICulture = cultura;
        Resources.Resource.Culture = cultura;
        base.InitializeCulture();
    }

    public void MostrarMensajeError(String mensaje)
    {
        RegistrarAlerta("ScriptMensajeError", mensaje);
    }

    public void MostrarAviso(String mensaje)
    {
        RegistrarAlerta("ScriptAviso", mensaje);
    }

    private void RegistrarAlerta(String clave, String mensaje)
    {
        // The key ClientID + clave lets one error and one warning coexist, while a repeat of the
        // same kind in one request counts as a duplicate. The message is JavaScript-encoded so
        // quotes and line breaks cannot break the alert literal. False is passed because the
        // script already includes its tags.
        System.Web.UI.ScriptManager.RegisterStartupScript(
            Page,
            Page.GetType(),
            ClientID + clave,
            "<script>alert('" + HttpUtility.JavaScriptStringEncode(mensaje) + "');</script>",
            false);
    }

    /// <summary>
    /// Validación contra los maestros de RALVAVEX: deja en sesión el token (ID_TOKEN) y, si se piden
    /// los maestros, la lista de países (PAISES_SESION). Si falla, ID_TOKEN guarda el error.
    /// </summary>
    public void ValidarRALVAVEXMaster(Boolean cargarMaestros, String codigo, String nombre, String url)
    {
        // A fresh GUID is always stored first. A failure below replaces it with the exception
        // message and leaves PAISES_SESION unchanged.
        SetSessionObject("ID_TOKEN", Guid.NewGuid().ToString());
        if (cargarMaestros)
        {
            try
            {
                // Several cultures share a region, for example en-US and es-US both give the
                // region "US". So regions are grouped by Name, the first of each group is kept,
                // and the result is sorted by Name.
                List<RegionInfo> paises = CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                    .Select(c => new RegionInfo(c.Name))
                    .GroupBy(r => r.Name)
                    .Select(g => g.First())
                    .OrderBy(r => r.Name)
                    .ToList();
                SetSessionObject("PAISES_SESION", paises);
            }
            catch (Exception ex)
            {
                SetSessionObject("ID_TOKEN", ex.Message);
            }
        }
    }
}
