/*
 * Lets the user pick a file in a page shown inside a modal on a parent window. Saving keeps the
 * file in session under "FicheroSubido" as a name and bytes pair, then registers a startup script
 * that calls the parent's ActualizaBusquedaFichero and closes the modal. Leaving only closes the
 * modal.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;

using System.Text;

using RALVAVEX.GRSalas.BC;

public partial class SeleccionarImagen : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // On first load the title is set and the toolbar's reserve link and button are hidden.
        if (!Page.IsPostBack)
        {
            lblTituloPagina.Text = Resources.Resource.SeleccionarFichero;
            Toolbar.Titulo = Resources.Resource.SeleccionarFichero;
            Toolbar.LinkReservar.Visible = false;
            Toolbar.BotonReservar.Visible = false;
        }
    }

    protected void Guardar_Click(object sender, EventArgs e)
    {
        Guardar();
    }

    protected void Salir_Click(object sender, EventArgs e)
    {
        Salir();
    }

    private void Salir()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        System.IO.StringWriter sw = new System.IO.StringWriter(sb);
        sw.WriteLine("<script>");
        sw.WriteLine("window.parent.$.modal.close();");
        sw.WriteLine("</script>");

        if (!Page.ClientScript.IsClientScriptBlockRegistered("ScriptActualizaImagen"))
        {
            // The last argument is false because the script string already carries its own script
            // tags.
            System.Web.UI.ScriptManager.RegisterStartupScript(
                Page,
                Page.GetType(),
                ClientID + "ScriptActualizaImagen",
                sw.ToString(),
                false);
        }
    }

    private void Guardar()
    {
        try
        {
            // The warning shows only when there is no file content and no file name; a chosen but
            // empty file has a name, so it still reaches the storing branch.
            if (!FileUpload1.HasFile && FileUpload1.FileName == string.Empty)
            {
                MostrarAviso(Resources.Resource.ErrorSeleccionarFicheroVacio);
            }
            else
            {
                // Carga del fichero y guardado en una SESSION como array de bytes
                if (GetSessionObject("FicheroSubido") != null)
                {
                    // Any earlier upload is dropped, so the session holds at most one file.
                    Session.Remove("FicheroSubido");
                }
                // Index 0 holds the file name and index 1 its bytes; whatever reads the session
                // entry depends on this order.
                ArrayList spFichero = new ArrayList();
                spFichero.Add(FileUpload1.FileName);
                spFichero.Add(FileUpload1.FileBytes);

                Session.Add("FicheroSubido", spFichero);

                //Ventana modal que se cierra y refresca la imagen
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                System.IO.StringWriter sw = new System.IO.StringWriter(sb);
                sw.WriteLine("<script>");
                sw.WriteLine("window.parent.ActualizaBusquedaFichero();");
                sw.WriteLine("window.parent.$.modal.close();");
                sw.WriteLine("</script>");

                // If a block with this key is already registered, the user gets the
                // ErrorSeleccionarFichero warning instead of the script, though the file stays
                // stored in session.
                if (!Page.ClientScript.IsClientScriptBlockRegistered("ScriptActualizaBusquedaFichero"))
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(
                        Page,
                        Page.GetType(),
                        ClientID + "ScriptActualizaBusquedaFichero",
                        sw.ToString(),
                        false);
                }
                else
                    MostrarAviso(Resources.Resource.ErrorSeleccionarFichero);
            }
        }
        catch (Exception ex)
        {
            // Only the message is kept; the original exception is not attached.
            throw new Exception(ex.Message);
        }
    }
}
