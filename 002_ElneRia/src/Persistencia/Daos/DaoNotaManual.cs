/*
 * Reads local NotaManual rows not yet marked as concentrated, using the regular session rather
 * than the concentrator one.
 */
using ElneRia.Persistencia.Entidades;
using ElneRia.Persistencia.Entidades.Pdv;
using ElneRia.Utils;
using NHibernate;
using NHibernate.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ElneRia.Persistencia.Daos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class DaoNotaManual : CrudDao<NotaManual>
    {
        public List<NotaManual> ListarNaoConcentradas()
        {
            using (ISession sessao = SessaoFactory.AbrirSessao())
            {
                // Keeps every row whose concentrado differs from Constantes.FLAG_SIM, and applies
                // no ordering to the result.
                var consulta = sessao.Query<NotaManual>()
                      .Where(t => t.concentrado != Constantes.FLAG_SIM);
                return consulta.ToList();
            }
        }
    }
}
