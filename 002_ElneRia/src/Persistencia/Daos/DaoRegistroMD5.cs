/*
 * Reads hash registry rows through the session opened by AbrirSessao.
 */
using ElneRia.Persistencia.Entidades.Pdv;
using ElneRia.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ElneRia.Persistencia.Daos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class DaoRegistroMD5 : CrudDao<RegistroMD5>
    {
        /// <summary>
        /// chaveTabela is dataTransacao formatted with FORMATO_DATA_MD5. Only rows of types
        /// TIPO_MD5_TRANSACAO, TIPO_MD5_CUPOM_FISCAL, TIPO_MD5_CUPOM_FISCAL_ITEM and
        /// TIPO_MD5_FORMA_PAGAMENTO are returned, so TP_MD5_INVENTARIO rows are left out. Results
        /// are sorted by tipoRegistro, then numeroSequencialEcf.
        /// </summary>
        public List<RegistroMD5> Listar(DateTime dataTransacao)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                var chaveTabela = dataTransacao.ToString(Constantes.FORMATO_DATA_MD5);
                var tipos = new List<int>();
                tipos.Add(Constantes.TIPO_MD5_TRANSACAO);
                tipos.Add(Constantes.TIPO_MD5_CUPOM_FISCAL);
                tipos.Add(Constantes.TIPO_MD5_CUPOM_FISCAL_ITEM);
                tipos.Add(Constantes.TIPO_MD5_FORMA_PAGAMENTO);
                var registros = sessao.Query<RegistroMD5>().Where(t => t.chaveTabela == chaveTabela).Where(t => tipos.Contains(t.tipoRegistro)).OrderBy(t => t.tipoRegistro).ThenBy(t => t.numeroSequencialEcf);
                return registros.ToList();
            }
        }
    }
}
