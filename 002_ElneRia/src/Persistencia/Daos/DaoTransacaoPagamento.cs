/*
 * Reads the payment rows of one transaction.
 */
using ElneRia.Persistencia.Entidades.Pdv;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ElneRia.Persistencia.Daos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class DaoTransacaoPagamento : CrudDao<TransacaoPagamento>
    {
        /// <summary>
        /// Returns all payments with the given transacaoId, in the order the database returns them.
        /// When there are none, the list is empty rather than null.
        /// </summary>
        public List<TransacaoPagamento> ObterPagamentos(int transacaoId)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                var pagamentos = sessao.Query<TransacaoPagamento>().Where(t => t.transacaoId == transacaoId);
                return pagamentos.ToList();
            }
        }
    }
}
