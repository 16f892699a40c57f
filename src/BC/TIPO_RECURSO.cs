/*
 * Loads a resource type's description by id from the tipo_recurso table as soon as the object is
 * built.
 */
using System;

namespace RALVAVEX.GRSalas.BC
{
    public class TIPO_RECURSO
    {
        public Int32 ID_TIPO_RECURSO { get; set; }
        public String DESC_TIPO_RECURSO { get; set; }

        public TIPO_RECURSO(Int32 id)
        {
            ID_TIPO_RECURSO = id;
            // An id with no matching row leaves Rows empty, so Rows[0] throws.
            DESC_TIPO_RECURSO = Convert.ToString(Conexion.Consultar("SELECT desc_tipo_recurso FROM tipo_recurso WHERE id_tipo_recurso = @p0", id).Rows[0][0]);
        }
    }
}
