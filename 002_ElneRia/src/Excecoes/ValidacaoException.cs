/*
 * Exception for validation failures, such as missing connection configuration, with a required
 * message.
 */
using System;

namespace ElneRia.Excecoes
{
    public class ValidacaoException : Exception
    {
        public ValidacaoException(string mensagem) : base(mensagem)
        {
        }
    }
}
