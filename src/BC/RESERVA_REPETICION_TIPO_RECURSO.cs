/*
 * Links one repetition of a reservation to a resource type, together with the gestionado flag read
 * from the database.
 */
using System;

namespace RALVAVEX.GRSalas.BC
{
    public class RESERVA_REPETICION_TIPO_RECURSO
    {
        public RESERVA_REPETICION RESERVA_REPETICION { get; set; }
        public TIPO_RECURSO TIPO_RECURSO { get; set; }
        public Boolean GESTIONADO { get; set; }
    }
}
