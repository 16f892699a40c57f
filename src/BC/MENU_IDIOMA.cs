/*
 * Pairs a language with the menu text in that language. MENU.Lista fills these.
 */
using System;

namespace RALVAVEX.GRSalas.BC
{
    public class MENU_IDIOMA
    {
        public IDIOMA IDIOMA { get; set; }
        public String TEXTO { get; set; }
    }
}
