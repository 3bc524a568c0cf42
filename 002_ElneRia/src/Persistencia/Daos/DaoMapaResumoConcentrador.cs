/*
 * Lists every MapaResumoConcentrador row from the concentrator database in a stable order, within
 * a session that is disposed before the method returns.
 */
using ElneRia.Persistencia.Entidades;
using ElneRia.Persistencia.Entidades.Concentrador;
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
    public class DaoMapaResumoConcentrador : CrudDao<MapaResumoConcentrador>
    {
        public List<MapaResumoConcentrador> Listar()
        {
            using (ISession sessao = SessaoFactory.AbrirSessaoConcentrador())
            {
                // Orders by numeroSequencialEcf, then transacaoId, so rows (ECF 1, tx 7) and (ECF
                // 1, tx 3) come out with tx 3 first; an empty table returns a new empty list.
                var consulta = sessao.Query<MapaResumoConcentrador>()
                    .OrderBy(t => t.numeroSequencialEcf)
                    .ThenBy(t => t.transacaoId);
                if (consulta.Count() == 0)
                {
                    return new List<MapaResumoConcentrador>();
                }
                return consulta.ToList();
            }
        }
    }
}
