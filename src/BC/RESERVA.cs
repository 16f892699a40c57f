/*
 * Loads a reservation with its room and reads and updates the rows for its repetitions and their
 * resource types. Every query and update is keyed on the ID_RESERVA set in the constructor, even
 * when no reservation row exists. ObtenerRepeticion builds a RESERVA_REPETICION for one repetition
 * number, and ObtenerRepeticionTipoRecurso builds on it. The state and resource methods change
 * both the object passed in and the matching row.
 */
using System;
using System.Data;

namespace RALVAVEX.GRSalas.BC
{
    public class RESERVA
    {
        public Int32 ID_RESERVA { get; set; }
        public String EMAIL_SOLICITANTE { get; set; }
        public String EMAIL_PETICIONARIO { get; set; }
        public SALA SALA { get; set; }

        /// <summary>
        /// Carga la reserva; si no existe, queda sin datos y sus repeticiones no se encuentran.
        /// </summary>
        public RESERVA(Int32 id)
        {
            ID_RESERVA = id;
            DataTable tabla = Conexion.Consultar("SELECT * FROM reserva WHERE id_reserva = @p0", id);
            if (tabla.Rows.Count > 0)
            {
                EMAIL_SOLICITANTE = (String)tabla.Rows[0]["email_solicitante"];
                EMAIL_PETICIONARIO = (String)tabla.Rows[0]["email_peticionario"];
                // Building SALA runs further queries for the room and its building. The email
                // casts above throw if either column is null.
                SALA = new SALA((Int32)tabla.Rows[0]["id_sala"]);
            }
        }

        public RESERVA_REPETICION ObtenerRepeticion(Int32 repeticion)
        {
            DataTable tabla = Conexion.Consultar("SELECT * FROM reserva_repeticion WHERE id_reserva = @p0 AND repeticion = @p1", ID_RESERVA, repeticion);
            if (tabla.Rows.Count == 0)
            {
                return null;
            }
            DataRow fila = tabla.Rows[0];
            // The repetition's own id_sala is loaded, so its SALA can differ from the
            // reservation's. RESERVA points back to this object.
            return new RESERVA_REPETICION()
            {
                RESERVA = this,
                REPETICION = repeticion,
                SALA = new SALA((Int32)fila["id_sala"]),
                FECHA = (DateTime)fila["fecha"],
                HORA_INI = (TimeSpan)fila["hora_ini"],
                HORA_FIN = (TimeSpan)fila["hora_fin"],
                ESTADO = Convert.ToChar(fila["estado"])
            };
        }

        public RESERVA_REPETICION_TIPO_RECURSO ObtenerRepeticionTipoRecurso(Int32 repeticion, Int32 idTipoRecurso)
        {
            RESERVA_REPETICION reservaRepeticion = ObtenerRepeticion(repeticion);
            DataTable tabla = Conexion.Consultar("SELECT gestionado FROM reserva_repeticion_tipo_recurso WHERE id_reserva = @p0 AND repeticion = @p1 AND id_tipo_recurso = @p2", ID_RESERVA, repeticion, idTipoRecurso);
            // Returns null unless both the repetition and its row for idTipoRecurso exist. The
            // resource query runs in either case.
            if (reservaRepeticion == null || tabla.Rows.Count == 0)
            {
                return null;
            }
            return new RESERVA_REPETICION_TIPO_RECURSO()
            {
                RESERVA_REPETICION = reservaRepeticion,
                TIPO_RECURSO = new TIPO_RECURSO(idTipoRecurso),
                GESTIONADO = (Boolean)tabla.Rows[0]["gestionado"]
            };
        }

        public void AceptaReservaExternamente(RESERVA_REPETICION reservaRepeticion)
        {
            GuardarEstado(reservaRepeticion, 'A');
        }

        public void CancelaReservaExternamente(RESERVA_REPETICION reservaRepeticion)
        {
            GuardarEstado(reservaRepeticion, 'C');
        }

        /// <summary>
        /// Uses the same keying as GuardarEstado: this ID_RESERVA plus the repetition and resource
        /// type held by the argument. This method only ever sets the flag to true.
        /// </summary>
        public void GestionaRecurso(RESERVA_REPETICION_TIPO_RECURSO reservaRepeticionTipoRecurso)
        {
            reservaRepeticionTipoRecurso.GESTIONADO = true;
            Conexion.Ejecutar("UPDATE reserva_repeticion_tipo_recurso SET gestionado = TRUE WHERE id_reserva = @p0 AND repeticion = @p1 AND id_tipo_recurso = @p2",
                ID_RESERVA, reservaRepeticionTipoRecurso.RESERVA_REPETICION.REPETICION, reservaRepeticionTipoRecurso.TIPO_RECURSO.ID_TIPO_RECURSO);
        }

        /// <summary>
        /// ESTADO changes on the object before the UPDATE runs, so if Ejecutar throws, the object
        /// already shows the new state. The row is chosen by this reservation's ID_RESERVA and the
        /// repetition number, not by reservaRepeticion.RESERVA, so pass repetitions obtained from
        /// this object. The Char is sent as a one-letter string, 'A' or 'C' from the two methods
        /// above.
        /// </summary>
        private void GuardarEstado(RESERVA_REPETICION reservaRepeticion, Char estado)
        {
            reservaRepeticion.ESTADO = estado;
            Conexion.Ejecutar("UPDATE reserva_repeticion SET estado = @p0 WHERE id_reserva = @p1 AND repeticion = @p2",
                estado.ToString(), ID_RESERVA, reservaRepeticion.REPETICION);
        }
    }
}
