/*
 * Lists every NotaManualItemConcentrador row from the concentrator database, grouped under its
 * parent nota.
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
    public class DaoNotaManualItemConcentrador : CrudDao<NotaManualItemConcentrador>
    {
        public List<NotaManualItemConcentrador> Listar()
        {
            using (ISession sessao = SessaoFactory.AbrirSessaoConcentrador())
            {
                // Sorts by the parent nota's numeroSequencialEcf and transacaoId, then by ordem,
                // so the items of one note stay contiguous in ordem sequence; e.g. (ECF 1, tx 4,
                // ordem 2) comes after (ECF 1, tx 3, ordem 9) and before (ECF 1, tx 4, ordem 3).
                var consulta = sessao.Query<NotaManualItemConcentrador>()
                    .OrderBy(t => t.nota.numeroSequencialEcf)
                    .ThenBy(t => t.nota.transacaoId)
                    .ThenBy(t => t.ordem);
                if (consulta.Count() == 0)
                {
                    return new List<NotaManualItemConcentrador>();
                }
                return consulta.ToList();
            }
        }
    }
}
