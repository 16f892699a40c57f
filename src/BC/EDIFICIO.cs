/*
 * Loads a building's description by id in the constructor with one query. Rows[0] throws if no row
 * matches, and a null description becomes an empty string through Convert.ToString.
 */
using System;

namespace RALVAVEX.GRSalas.BC
{
    public class EDIFICIO
    {
        public Int32 ID_EDIFICIO { get; set; }
        public String DESC_EDIFICIO { get; set; }

        public EDIFICIO(Int32 id)
        {
            ID_EDIFICIO = id;
            DESC_EDIFICIO = Convert.ToString(Conexion.Consultar("SELECT desc_edificio FROM edificio WHERE id_edificio = @p0", id).Rows[0][0]);
        }
    }
}
