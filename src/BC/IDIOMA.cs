/*
 * Holds one language row, and Lista reads every row, ordered by id_idioma, into a new IDIOMA
 * object with a single query.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace RALVAVEX.GRSalas.BC
{
    public class IDIOMA
    {
        public Int32 ID_IDIOMA { get; set; }
        public String CULTURA { get; set; }

        public static List<IDIOMA> Lista()
        {
            List<IDIOMA> lista = new List<IDIOMA>();
            foreach (DataRow fila in Conexion.Consultar("SELECT id_idioma, cultura FROM idioma ORDER BY id_idioma").Rows)
            {
                // The direct casts throw InvalidCastException if id_idioma or cultura is null.
                lista.Add(new IDIOMA() { ID_IDIOMA = (Int32)fila["id_idioma"], CULTURA = (String)fila["cultura"] });
            }
            return lista;
        }
    }
}
