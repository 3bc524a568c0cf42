/*
 * Reads parameters by code and treats a missing one as a new default Parametro instead of an
 * error.
 */
using ElneRia.Excecoes;
using ElneRia.Persistencia.Daos;
using ElneRia.Persistencia.Entidades.Pdv;

namespace ElneRia.Persistencia.Servicos
{
    public class ParametroService
    {
        public Parametro Obter(int codigo)
        {
            try
            {
                return new DaoParametro().Obter(codigo);
            }
            catch (InexistenteException)
            {
                // Only the not-found case is absorbed here; any other failure still propagates to
                // the caller.
                return new Parametro();
            }
        }

        public string ObterValor(int codigo)
        {
            return Obter(codigo).GetValor();
        }
    }
}
