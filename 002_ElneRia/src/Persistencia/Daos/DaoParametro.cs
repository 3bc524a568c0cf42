/*
 * Reads and writes Parametro rows in the concentrator database, opening a separate session for
 * each call.
 */
using ElneRia.Persistencia.Entidades.Pdv;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace ElneRia.Persistencia.Daos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class DaoParametro : CrudDao<Parametro>
    {
        /// <summary>
        /// A missing code yields a new, unsaved Parametro with that code and an empty value rather
        /// than null. Callers can compare it and then pass it to SalvarConcentrador, whose
        /// SaveOrUpdate stores the new row. The returned object outlives its session.
        /// </summary>
        public Parametro ObterParametroConcentrador(int codigo)
        {
            using (var sessao = SessaoFactory.AbrirSessaoConcentrador())
            {
                var parametros = sessao.Query<Parametro>().Where(t => t.codigo == codigo);
                if (parametros.Count() == 0)
                {
                    var parametro = new Parametro() { codigo = codigo };
                    parametro.SetValor("");
                    return parametro;
                }
                return parametros.First();
            }
        }
        /// <summary>
        /// Saves in its own session and transaction, so it commits independently of any transaction
        /// the caller has open.
        /// </summary>
        public void SalvarConcentrador(Parametro parametro)
        {
            using (var sessao = SessaoFactory.AbrirSessaoConcentrador())
            {
                using (var transacao = sessao.BeginTransaction())
                {
                    try
                    {
                        sessao.SaveOrUpdate(parametro);
                        transacao.Commit();
                    }
                    catch (Exception ex)
                    {
                        transacao.Rollback();
                        // Rethrows the inner exception when present, else the error itself.
                        throw ex.InnerException ?? ex;
                    }
                }
            }
        }
    }
}
