/*
 * Builds the whole menu with two queries. The first loads every menu row, ordered by id_menu, each
 * with an empty MENU_IDIOMA list. The second attaches each translation, joined to its language, to
 * its menu. That query has no ORDER BY, so translations keep whatever order the database returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RALVAVEX.GRSalas.BC
{
    public class MENU
    {
        public Int32 ID_MENU { get; set; }
        public String TEXTO { get; set; }
        public String URL { get; set; }
        public String IMAGE { get; set; }
        public List<MENU_IDIOMA> MENU_IDIOMA { get; set; }

        public static List<MENU> Lista()
        {
            List<MENU> lista = new List<MENU>();
            foreach (DataRow fila in Conexion.Consultar("SELECT * FROM menu ORDER BY id_menu").Rows)
            {
                // The as cast turns a null image column into null. The texto and url casts throw
                // instead, so those columns must not be null.
                lista.Add(new MENU()
                {
                    ID_MENU = (Int32)fila["id_menu"],
                    TEXTO = (String)fila["texto"],
                    URL = (String)fila["url"],
                    IMAGE = fila["image"] as String,
                    MENU_IDIOMA = new List<MENU_IDIOMA>()
                });
            }
            // Here the alias m is menu_idioma, so texto is the translated text and not the menu's
            // own.
            foreach (DataRow fila in Conexion.Consultar("SELECT m.id_menu, m.texto, i.id_idioma, i.cultura FROM menu_idioma m JOIN idioma i ON i.id_idioma = m.id_idioma").Rows)
            {
                // This is a linear search for each translation row. First throws
                // InvalidOperationException when a translation's id_menu matches no loaded menu.
                MENU menu = lista.First(m => m.ID_MENU == (Int32)fila["id_menu"]);
                menu.MENU_IDIOMA.Add(new MENU_IDIOMA()
                {
                    TEXTO = (String)fila["texto"],
                    IDIOMA = new IDIOMA() { ID_IDIOMA = (Int32)fila["id_idioma"], CULTURA = (String)fila["cultura"] }
                });
            }
            return lista;
        }
    }
}
