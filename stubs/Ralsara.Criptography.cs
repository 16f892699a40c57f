// Sustituto de Ralsara.Criptography, que no está disponible aquí: descifra AES-CBC con la clave y el
// vector del fichero de claves (en hexadecimal, uno por línea).
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Ralsara.Criptography
{
    public static class Criptography
    {
        /// <summary>
        /// Devuelve el texto descifrado, o String.Empty si no se puede descifrar.
        /// </summary>
        public static String Descifrar(String textoBase64, String rutaFicheroClaves)
        {
            try
            {
                String[] claves = File.ReadAllLines(rutaFicheroClaves);
                using (Aes aes = Aes.Create())
                using (ICryptoTransform descifrador = aes.CreateDecryptor(Hexadecimal(claves[0]), Hexadecimal(claves[1])))
                {
                    Byte[] cifrado = Convert.FromBase64String(textoBase64);
                    return Encoding.UTF8.GetString(descifrador.TransformFinalBlock(cifrado, 0, cifrado.Length));
                }
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        private static Byte[] Hexadecimal(String texto)
        {
            texto = texto.Trim();
            return Enumerable.Range(0, texto.Length / 2).Select(i => Convert.ToByte(texto.Substring(i * 2, 2), 16)).ToArray();
        }
    }
}
