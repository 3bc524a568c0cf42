/*
 * Lists every NotaManualConcentrador row from the concentrator database, opening and disposing a
 * session within the call.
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
    public class DaoNotaManualConcentrador : CrudDao<NotaManualConcentrador>
    {
        public List<NotaManualConcentrador> Listar()
        {
            using (ISession sessao = SessaoFactory.AbrirSessaoConcentrador())
            {
                // Orders by numeroSequencialEcf, then transacaoId, as DaoMapaResumoConcentrador
                // does. Count runs before ToList, so a non-empty result costs two queries.
                var consulta = sessao.Query<NotaManualConcentrador>()
                    .OrderBy(t => t.numeroSequencialEcf)
                    .ThenBy(t => t.transacaoId);
                if (consulta.Count() == 0)
                {
                    return new List<NotaManualConcentrador>();
                }
                return consulta.ToList();
            }
        }
    }
}
