/*
 * Runs SQL against PostgreSQL through Npgsql, opening a new connection from the "GRSalas"
 * connection string for each call and closing it when the call ends. Consultar returns the rows as
 * a filled DataTable that stays usable after the connection closes. Ejecutar runs a statement
 * without reading results. Both build their command through Comando, which binds the extra
 * arguments by position to @p0, @p1 and so on.
 */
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
            using (NpgsqlConnection conexion = Conectar())
            {
                new NpgsqlDataAdapter(Comando(conexion, sql, parametros)).Fill(tabla);
            }
            return tabla;
        }

        public static void Ejecutar(String sql, params Object[] parametros)
        {
            using (NpgsqlConnection conexion = Conectar())
            {
                Comando(conexion, sql, parametros).ExecuteNonQuery();
            }
        }

        private static NpgsqlConnection Conectar()
        {
            // ConnectionStrings["GRSalas"] is null when the entry is missing, which makes this
            // line throw. The caller receives the open connection and must dispose it.
            NpgsqlConnection conexion = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["GRSalas"].ConnectionString);
            conexion.Open();
            return conexion;
        }

        private static NpgsqlCommand Comando(NpgsqlConnection conexion, String sql, Object[] parametros)
        {
            NpgsqlCommand comando = new NpgsqlCommand(sql, conexion);
            for (int i = 0; i < parametros.Length; i++)
            {
                // Argument i becomes parameter pi, so Consultar(sql, 5, 2) binds @p0 = 5 and @p1 =
                // 2. AddWithValue infers each parameter's type from its .NET value.
                comando.Parameters.AddWithValue("p" + i, parametros[i]);
            }
            return comando;
        }
    }
}
