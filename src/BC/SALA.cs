/*
 * Loads a room by id in the constructor and then its building through EDIFICIO, so each SALA costs
 * two queries. Rows[0] throws when no room matches, and the string casts throw on null columns.
 */
using System;
using System.Data;

namespace RALVAVEX.GRSalas.BC
{
    public class SALA
    {
        public Int32 ID_SALA { get; set; }
        public String DESC_SALA { get; set; }
        public String UBICACION { get; set; }
        /// <summary>
        /// Correo del responsable de la sala; si son varios, separados por ';'.
        /// </summary>
        public String EMAIL_RESPONSABLE { get; set; }
        public EDIFICIO EDIFICIO { get; set; }

        public SALA(Int32 id)
        {
            DataRow fila = Conexion.Consultar("SELECT * FROM sala WHERE id_sala = @p0", id).Rows[0];
            ID_SALA = id;
            DESC_SALA = (String)fila["desc_sala"];
            UBICACION = (String)fila["ubicacion"];
            EMAIL_RESPONSABLE = (String)fila["email_responsable"];
            EDIFICIO = new EDIFICIO((Int32)fila["id_edificio"]);
        }
    }
}
