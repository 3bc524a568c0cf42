/*
 * Maps each tax-rate line of a MapaResumo to table EN0611. Each line is keyed by its parent plus
 * an index and holds three two-decimal amounts and two plain columns.
 */
namespace ElneRia.Persistencia.Mapeamentos
{
    using FluentNHibernate.Mapping;
    using ElneRia.Persistencia.Entidades.Pdv;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public class MapaResumoAliquotasMap : ClassMap<MapaResumoAliquotas>
    {
        public MapaResumoAliquotasMap()
        {
            this.Table("EN0611");
            // A0611_01 holds the parent's id, so both the parent reference and indiceAliquota must
            // be set before saving.
            CompositeId()
                .KeyReference(x => x.mapaResumo, "A0611_01")
                .KeyProperty(x => x.indiceAliquota, "A0611_02");
             Map(x => x.aliquota).Column("A0611_03").Scale(2);
             Map(x => x.baseCalculo).Column("A0611_04").Scale(2);
             Map(x => x.imposto).Column("A0611_05").Scale(2);
             Map(x => x.iss).Column("A0611_06");
             Map(x => x.md5).Column("A0611_07");

        }
    }
}
