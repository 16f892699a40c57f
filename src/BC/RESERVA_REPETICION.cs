/*
 * One dated occurrence of a reservation, with its room, start and end times and its state letter.
 */
using System;

namespace RALVAVEX.GRSalas.BC
{
    public class RESERVA_REPETICION
    {
        public RESERVA RESERVA { get; set; }
        public Int32 REPETICION { get; set; }
        public SALA SALA { get; set; }
        public DateTime FECHA { get; set; }
        public TimeSpan HORA_INI { get; set; }
        public TimeSpan HORA_FIN { get; set; }
        /// <summary>
        /// 'P' pendiente, 'A' aceptada, 'C' cancelada.
        /// </summary>
        public Char ESTADO { get; set; }
    }
}
