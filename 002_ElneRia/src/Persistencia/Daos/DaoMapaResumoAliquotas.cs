/*
 * Gives MapaResumoAliquotas the inherited CrudDao operations unchanged, adding no members and
 * suppressing the generated COM class interface.
 */
using ElneRia.Persistencia.Entidades;
using ElneRia.Persistencia.Entidades.Pdv;
using ElneRia.Utils;
using NHibernate;
using NHibernate.Linq;
using System.Runtime.InteropServices;

namespace ElneRia.Persistencia.Daos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class DaoMapaResumoAliquotas : CrudDao<MapaResumoAliquotas>
    {
    }
}
