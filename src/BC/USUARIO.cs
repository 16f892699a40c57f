/*
 * Looks up a user by email with one query and copies the first matching row into the properties.
 */
using System;
using System.Data;

namespace RALVAVEX.GRSalas.BC
{
    public class USUARIO
    {
        public Int32 ID_USUARIO { get; set; }
        public String EMAIL { get; set; }
        public String NOMBRE { get; set; }
        public String APELLIDO1 { get; set; }
        public String APELLIDO2 { get; set; }
        public Boolean ACTIVO { get; set; }

        /// <summary>
        /// Carga el usuario por su correo; si no existe, EMAIL queda vacío e ID_USUARIO a 0.
        /// </summary>
        public USUARIO(String email)
        {
            // EMAIL starts empty so that a failed lookup shows as String.Empty. In that case the
            // name strings stay null and ACTIVO stays false.
            EMAIL = String.Empty;
            DataTable tabla = Conexion.Consultar("SELECT * FROM usuario WHERE email = @p0", email);
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                ID_USUARIO = (Int32)fila["id_usuario"];
                EMAIL = (String)fila["email"];
                NOMBRE = (String)fila["nombre"];
                APELLIDO1 = (String)fila["apellido1"];
                // These casts throw InvalidCastException if a column, such as apellido2, is null.
                APELLIDO2 = (String)fila["apellido2"];
                ACTIVO = (Boolean)fila["activo"];
            }
        }
    }
}
