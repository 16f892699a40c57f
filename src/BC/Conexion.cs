using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace RALVAVEX.GRSalas.BC
{
    /// <summary>
    /// Acceso a la base de datos (cadena de conexión "GRSalas"); los parámetros se nombran @p0, @p1…
    /// </summary>
    internal static class Conexion
    {
        public static DataTable Consultar(String sql, params Object[] parametros)
        {
            DataTable tabla = new DataTable();
            using (NpgsqlCommand comando = Comando(sql, parametros))
            {
                new NpgsqlDataAdapter(comando).Fill(tabla);
                comando.Connection.Dispose();
            }
            return tabla;
        }

        public static void Ejecutar(String sql, params Object[] parametros)
        {
            using (NpgsqlCommand comando = Comando(sql, parametros))
            {
                comando.Connection.Open();
                comando.ExecuteNonQuery();
                comando.Connection.Dispose();
            }
        }

        private static NpgsqlCommand Comando(String sql, Object[] parametros)
        {
            NpgsqlCommand comando = new NpgsqlCommand(sql, new NpgsqlConnection(ConfigurationManager.ConnectionStrings["GRSalas"].ConnectionString));
            for (int i = 0; i < parametros.Length; i++)
            {
                comando.Parameters.AddWithValue("p" + i, parametros[i]);
            }
            return comando;
        }
    }
}
