/*
 * Master page that sets the thread culture from the session language on each load, falling back to
 * the configured default. It then emits a script block declaring formatoFecha, formatoDecimal and
 * formatoSeparadorMiles for client-side formatting. The culture's short date pattern is reduced to
 * MM/dd/yyyy or dd/MM/yyyy. Separators pass through only as a distinct dot/comma pair; otherwise a
 * comma decimal and dot thousands are used.
 */
using System;
using System.Text;
using System.Threading;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Globalization;
using System.IO;

public partial class MasterPageEmpty : System.Web.UI.MasterPage
{
    /// <summary>
    /// These defaults hold until InitializeCulture overwrites them from the current culture.
    /// </summary>
    private String formatoFecha = "dd/MM/yyyy";
    private String formatoDecimal = ",";
    private String formatoSeparadorMiles = ".";

    protected void InitializeCulture()
    {
        if (Session["IDIOMA"] == null)
        {
            Session.Add("IDIOMA", System.Configuration.ConfigurationManager.AppSettings["IdiomaPorDefecto"].ToString());
        }

        // CreateSpecificCulture gives formatting a specific culture even for a neutral name such
        // as "es", while the UI culture keeps the name as given.
        Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(Session["IDIOMA"].ToString());
        Thread.CurrentThread.CurrentUICulture = new CultureInfo(Session["IDIOMA"].ToString());

        formatoFecha = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        formatoDecimal = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        formatoSeparadorMiles = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;

        String formatoFechaCulture = "dd/MM/yyyy";

        // Only these four month-first patterns map to MM/dd/yyyy. Any other pattern, for example
        // de-DE "dd.MM.yyyy", falls back to dd/MM/yyyy.
        switch (formatoFecha)
        {
            case "M/d/yyyy":
                formatoFechaCulture = "MM/dd/yyyy";
                break;
            case "MM/dd/yyyy":
                formatoFechaCulture = "MM/dd/yyyy";
                break;
            case "MM/d/yy":
                formatoFechaCulture = "MM/dd/yyyy";
                break;
            case "M/dd/yy":
                formatoFechaCulture = "MM/dd/yyyy";
                break;
            default:
                formatoFechaCulture = "dd/MM/yyyy";
                break;
        }

        String separadorDecimalCulture = ",";
        String separadorMilesCulture = ".";

        // Example: en-US gives "." and ",", which differ, so both are used. A culture whose group
        // separator is a space keeps the defaults "," and ".".
        if (formatoDecimal == "." || formatoDecimal == ",")
        {
            if (formatoSeparadorMiles == "." || formatoSeparadorMiles == ",")
            {
                if (formatoSeparadorMiles != formatoDecimal)
                {
                    separadorDecimalCulture = formatoDecimal;
                    separadorMilesCulture = formatoSeparadorMiles;
                }
            }
        }

        StringBuilder sb = new StringBuilder();
        StringWriter sw = new StringWriter(sb);
        sw.WriteLine("<script>");
        sw.WriteLine("var formatoFecha = '" + formatoFechaCulture + "';");
        sw.WriteLine("var formatoDecimal = '" + separadorDecimalCulture + "';");
        sw.WriteLine("var formatoSeparadorMiles = '" + separadorMilesCulture + "';");
        sw.WriteLine("</script>");
        // The block is registered once per page under the key ScriptCulture, so a repeat call
        // keeps the first block.
        if (!Page.ClientScript.IsClientScriptBlockRegistered("ScriptCulture"))
        {
            this.Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "ScriptCulture", sw.ToString());
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        //Modifica el navegador cuando detecta WebKit
        if (Request.UserAgent.IndexOf("AppleWebKit") > 0 || Request.UserAgent.IndexOf("Unknown") > 0 || Request.UserAgent.IndexOf("Chrome") > 0)
        {
            Request.Browser.Adapters.Clear();
        }

        InitializeCulture();
    }

}
