using System;

/// <summary>
/// Barra de "cargando" de la página maestra, mientras dura una petición del UpdatePanel.
/// </summary>
public partial class Includes_BarraProceso : System.Web.UI.UserControl
{
}
