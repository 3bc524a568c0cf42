/*
 * Lists transactions not yet flagged as concentrated.
 */
using ElneRia.Persistencia.Entidades.Pdv;
using ElneRia.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ElneRia.Persistencia.Daos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class DaoTransacao : CrudDao<Transacao>
    {
        /// <summary>
        /// Returns rows whose concentrado differs from FLAG_SIM.
        /// DaoConcentracao.AtualizarTransacaoConcentrada sets that flag, which removes a row from
        /// this list.
        /// </summary>
        public List<Transacao> ListarNaoConcentradas()
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                var transacoes = sessao.Query<Transacao>().Where(t => t.concentrado != Constantes.FLAG_SIM);
                return transacoes.ToList();
            }
        }
    }
}
