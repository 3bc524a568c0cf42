/*
 * Lists every MapaResumoAliquotasConcentrador row from the concentrator database, sorted so that
 * each summary's rate rows stay together. The session lives only for the call.
 */
using ElneRia.Persistencia.Entidades;
using ElneRia.Persistencia.Entidades.Pdv;
using ElneRia.Utils;
using NHibernate;
using NHibernate.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ElneRia.Persistencia.Daos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class DaoMapaResumoAliquotasConcentrador : CrudDao<MapaResumoAliquotasConcentrador>
    {
        public List<MapaResumoAliquotasConcentrador> Listar()
        {
            using (ISession sessao = SessaoFactory.AbrirSessaoConcentrador())
            {
                // Sorts by the parent mapaResumo's numeroSequencialEcf, then its transacaoId, then
                // indiceAliquota; for example, rows (ECF 2, tx 5, index 1) and (ECF 1, tx 9, index
                // 3) come out with ECF 1 first.
                var consulta = sessao.Query<MapaResumoAliquotasConcentrador>()
                    .OrderBy(t => t.mapaResumo.numeroSequencialEcf)
                    .ThenBy(t => t.mapaResumo.transacaoId)
                    .ThenBy(t => t.indiceAliquota);
                if (consulta.Count() == 0)
                {
                    return new List<MapaResumoAliquotasConcentrador>();
                }
                return consulta.ToList();
            }
        }
    }
}
