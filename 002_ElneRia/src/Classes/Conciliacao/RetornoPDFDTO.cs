/*
 * Holds the result of a PDF request, with the file bytes in dados.
 */
using System;

namespace ElneRia.Classes.Conciliacao
{
    public class RetornoPDFDTO
    {

        public int codigo { get; set; }
        public string detalhamento { get; set; }
        public string identificadorRegistro { get; set; }
        public string pkExternaRegistro { get; set; }
        public byte[] dados { get; set; }

        /// <summary>
        /// Success means codigo equals 1. Any other code, including 0, counts as failure.
        /// </summary>
        public bool ValidarSucesso()
        {
            return 1.Equals(codigo);
        }

        public RetornoPDFDTO()
        { 
        }
    }
}
