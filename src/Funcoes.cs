/*
 * Helpers that hash a string with MD5 into dash-separated hex text, and that test whether a string
 * parses as a decimal.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Inventario_Coletor
{
    class Funcoes
    {
        /// <summary>
        /// Metodo para Encriptar valor string
        /// </summary>
        /// <param name="originalPassword">Valor a ser Encriptado</param>
        /// <returns>Retorna valor encriptado</returns>
        public string EncriptaSenha(string originalPassword)
        {
            //Declare Variables
            byte[] encodedBytes;
            byte[] hash;
            MD5 md5 = new MD5CryptoServiceProvider();
            encodedBytes = Encoding.Default.GetBytes(originalPassword);
            hash = md5.ComputeHash(encodedBytes);
            // The 16-byte digest becomes 47 characters, such as two hex digits per byte joined by
            // dashes.
            return BitConverter.ToString(hash);
        }

        public bool ValidaNumero(string numero)
        {
            bool retorno = false;
            try
            {
                // The parse uses the current culture, and a null string converts to zero, so null
                // counts as a number.
                Convert.ToDecimal(numero);
                retorno = true;
            }
            catch (Exception)
            {
            }

            return retorno;
        }
    }
}
