/*
 * Maps RegistroECFConcentrador onto table EN0680, keyed by a sequence number together with a
 * serial number, so one sequence number may repeat under different serials. Each row stores one
 * md5 value.
 */
namespace ElneRia.Persistencia.Mapeamentos
{
    using FluentNHibernate.Mapping;
    using ElneRia.Persistencia.Entidades.Concentrador;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public class RegistroECFConcentradorMap : ClassMap<RegistroECFConcentrador>
    {
        public RegistroECFConcentradorMap()
        {
            this.Table("EN0680");
            base.CompositeId().KeyProperty(x => x.numeroSequencialEcf, "A0680_01").KeyProperty(x => x.numeroSerieECF, "A0680_02");
            base.Map(x => x.md5).Column("A0680_03");
        }
    }
}
