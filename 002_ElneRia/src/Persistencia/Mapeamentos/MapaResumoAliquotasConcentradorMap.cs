/*
 * Maps MapaResumoAliquotasConcentrador onto table EN0659, one row per tax-rate index of a parent
 * mapaResumo, with rate, base, tax, md5 and iss columns.
 */
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Pdv;
using System.Runtime.InteropServices;

namespace ElneRia.Persistencia.Mapeamentos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class MapaResumoAliquotasConcentradorMap : ClassMap<MapaResumoAliquotasConcentrador>
    {
        public MapaResumoAliquotasConcentradorMap()
        {
            this.Table("EN0659");
            // The parent's two-part identifier fills A0659_01 and A0659_05 in its column order,
            // and indiceAliquota in A0659_06 completes the key.
            CompositeId()
                .KeyReference(x => x.mapaResumo, new[] { "A0659_01", "A0659_05" }).KeyProperty(x => x.indiceAliquota, "A0659_06");

            //Campos
            Map(x => x.aliquota).Column("A0659_02").Scale(2);
            Map(x => x.baseCalculo).Column("A0659_03").Scale(2);
            Map(x => x.imposto).Column("A0659_04").Scale(2);
            Map(x => x.md5).Column("A0659_07");
            Map(x => x.iss).Column("A0659_08");                        
        }
    }
}
