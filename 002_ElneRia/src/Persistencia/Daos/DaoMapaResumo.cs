/*
 * Gives MapaResumo the inherited CrudDao operations unchanged, declaring no members and no
 * generated COM class interface.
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
    public class DaoMapaResumo : CrudDao<MapaResumo>
    {
    }
}
