// Sustituto de Ralsara.ExceptionManagement, que no está disponible aquí: la excepción de negocio.
using System;

namespace Ralsara.ExceptionManagement
{
    public class BusinessException : Exception
    {
        public BusinessException(String mensaje) : base(mensaje)
        {
        }
    }
}
