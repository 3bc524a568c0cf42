/*
 * Looks up the coupon belonging to a transaction.
 */
using ElneRia.Excecoes;
using ElneRia.Persistencia.Entidades.Pdv;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace ElneRia.Persistencia.Daos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class DaoCupom : CrudDao<Cupom>
    {
        /// <summary>
        /// Matches rows of the transaction whose status is "C" or whose cupomFechado is set, and
        /// throws InexistenteException when none match. With several matches, no ordering is
        /// applied, so the first row the database lists is returned.
        /// </summary>
        public Cupom Obter(int transacaoId)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                var cupons = sessao.Query<Cupom>().Where(t => t.transacaoId == transacaoId && (t.status == "C" || t.cupomFechado != null));
                if (cupons.Count() == 0)
                {
                    throw new InexistenteException("Registro não encontrado");
                }
                return cupons.First();
            }
        }
    }
}
