/*
 * Maps Parametro onto table EN0600 as a code-to-value pair. Codigo is assigned, so callers must
 * supply it, and NHibernate never generates it.
 */
namespace ElneRia.Persistencia.Mapeamentos
{
    using FluentNHibernate.Mapping;
    using ElneRia.Persistencia.Entidades.Pdv;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public class ParametroMap : ClassMap<Parametro>
    {
        public ParametroMap()
        {
            this.Table("EN0600");
            this.Id(x => x.codigo).Column("A0600_01").GeneratedBy.Assigned();
            base.Map(x => x.valor).Column("A0600_02");
        }
    }
}
