// Sustituto del servicio web corporativo de validación de usuarios (WSValidacion), que no forma parte
// de esta aplicación: su directorio es el fichero que indica Url (relativo a la carpeta del sitio),
// un usuario por línea "correo;contraseña;nombre;apellido1;apellido2".
using System;
using System.Data;
using System.IO;
using System.Linq;

namespace WSValidacion
{
    public class Validacion
    {
        public String Url { get; set; }

        public String Validar(String aplicacion, String email, String password, String url, String tipo)
        {
            String[] usuario = Buscar(email);
            if (usuario == null)
            {
                return "err:Usuario desconocido";
            }
            return usuario[1] == password ? "ok" : "err:Contraseña incorrecta";
        }

        public DataSet ObtenerUsuario(String email)
        {
            String[] usuario = Buscar(email);
            if (usuario == null)
            {
                return null;
            }
            DataTable tabla = new DataTable();
            foreach (String columna in new String[] { "correo", "nombre", "apellido1", "apellido2" })
            {
                tabla.Columns.Add(columna);
            }
            tabla.Rows.Add(usuario[0], usuario[2], usuario[3], usuario[4]);
            DataSet datos = new DataSet();
            datos.Tables.Add(tabla);
            return datos;
        }

        private String[] Buscar(String email)
        {
            return File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Url))
                .Select(linea => linea.Split(';'))
                .FirstOrDefault(campos => campos.Length == 5 && String.Equals(campos[0], email, StringComparison.OrdinalIgnoreCase));
        }
    }
}
