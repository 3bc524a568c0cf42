/*
 * Exception for a record that cannot be found, with a default message.
 */
using System;

namespace ElneRia.Excecoes
{
    public class InexistenteException : Exception
    {
        public InexistenteException(string mensagem = "Registro não encontrado") : base(mensagem)
        {
        }
    }
}
