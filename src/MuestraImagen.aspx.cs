/*
 * On first load, writes the uploaded file bytes kept in the session under FicheroSubido straight
 * to the response. The session value is an ArrayList whose element at index 1 is the byte array,
 * and nothing is written when the value is absent.
 */
using System;
using RALVAVEX.GRSalas.BC;
using Ralsara.ExceptionManagement;

public partial class MuestraImagen : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!Page.IsPostBack)
            {
                if (GetSessionObject("FicheroSubido") != null)
                {
                    Byte[] myByte = (Byte[])((System.Collections.ArrayList)GetSessionObject("FicheroSubido"))[1];
                    Response.BinaryWrite(myByte);
                }
            }
        }
        catch (BusinessException be)
        {
            MostrarMensajeError(be.Message);
        }
    }
}
