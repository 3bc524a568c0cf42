/*
 * Stores a configuration value keyed by codigo as raw bytes, and converts it to and from text with
 * the encoding that Funcoes.GetEncodingLatin returns.
 */
using ElneRia.Persistencia.Entidades;
using ElneRia.Utils;
using System;
using System.Text;

namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class Parametro
    {
        public virtual int codigo { get; set; }

        public virtual byte[] valor { get; set; }

        /// <summary>
        /// Null bytes or a decoding error give an empty string. Decoded text is trimmed, so padding
        /// at either end of the stored bytes never reaches callers.
        /// </summary>
        public virtual string GetValor()
        {
            try
            {
                if (valor == null)
                {
                    return string.Empty;
                }
                return Funcoes.GetEncodingLatin().GetString(valor).Trim();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public virtual void SetValor(string valorTexto)
        {
            try
            {
                valor = string.IsNullOrWhiteSpace(valorTexto) ? null : Funcoes.GetEncodingLatin().GetBytes(valorTexto);
            }
            catch (Exception)
            {
                valor = null;
            }
        }
    }
}
