/*
 * Exception type that only carries a caller-supplied message, with no default.
 */
using System;

namespace ElneRia.Excecoes
{
    public class NfeValidacaoException : Exception
    {
        public NfeValidacaoException(string mensagem) : base(mensagem)
        {
        }
    }
}
