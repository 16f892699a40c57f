/*
 * Exposes the toolbar title as Titulo, which reads and writes the lblTitulo label's Text directly.
 */
using System;

public partial class Includes_Toolbar : System.Web.UI.UserControl
{
    public String Titulo
    {
        get { return lblTitulo.Text; }
        set { lblTitulo.Text = value; }
    }
}
