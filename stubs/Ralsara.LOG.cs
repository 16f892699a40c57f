// Sustituto de la biblioteca de registro Ralsara.LOG, que no está disponible aquí: cada entrada se
// escribe, en una línea, en la salida de errores (el registro del servidor).
using System;

namespace Ralsara.LOG
{
    public enum LogType
    {
        Authorization,
        Exception
    }

    public class LogEntry
    {
        public LogEntry(LogType tipo, String aplicacion, String clase, String metodo, String usuario, String mensaje)
        {
            Console.Error.WriteLine("{0:yyyy-MM-dd HH:mm:ss} {1} {2} {3}.{4} [{5}] {6}", DateTime.Now, tipo, aplicacion, clase, metodo, usuario, mensaje);
        }
    }
}
