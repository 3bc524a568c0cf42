/*
 * Maps MapaResumo to table EN0610. The record has an assigned transaction id, first and last
 * coupon counters, opening and closing grand totals, ICMS and ISS totals, and the reduction's
 * emission data. Its rate lines in EN0611, mapped by MapaResumoAliquotasMap, are saved, updated
 * and deleted with it and are loaded together with it.
 */
namespace ElneRia.Persistencia.Mapeamentos
{
    using FluentNHibernate.Mapping;
    using ElneRia.Persistencia.Entidades.Pdv;
    using System.Linq;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public class MapaResumoMap : ClassMap<MapaResumo>
    {
        public MapaResumoMap()
        {
            this.Table("EN0610");

            // Assigned means NHibernate never generates this id. The caller must set transacaoId
            // before saving, and the same value ends up in A0611_01 of every rate line.
            Id(x => x.transacaoId).Column("A0610_01").GeneratedBy.Assigned();
            Map(x => x.cooFiscalInicial).Column("A0610_02");
            Map(x => x.cooFiscalFinal).Column("A0610_03");
            Map(x => x.gtInicial).Column("A0610_04").Scale(2);
            Map(x => x.gtFinal).Column("A0610_05").Scale(2);
            Map(x => x.crz).Column("A0610_06");
            Map(x => x.icmsCancelamento).Column("A0610_07").Scale(2);
            Map(x => x.icmsAcrescimo).Column("A0610_08").Scale(2);
            Map(x => x.icmsDesconto).Column("A0610_09").Scale(2);
            Map(x => x.icmsIsento).Column("A0610_10").Scale(2);
            Map(x => x.icmsNaoIncidente).Column("A0610_11").Scale(2);
            Map(x => x.icmsSubstituicaoTributaria).Column("A0610_12").Scale(2);
            Map(x => x.totalBruto).Column("A0610_13").Scale(2);
            Map(x => x.reducaoDataEmissao).Column("A0610_14");
            Map(x => x.reducaoHoraEmissao).Column("A0610_15");
            Map(x => x.reducacaoCoo).Column("A0610_16");
            Map(x => x.reducacaoTipoEmissao).Column("A0610_17");
            // Declaration order does not set column order. md5 goes to A0610_25, while the ISS
            // totals below take A0610_18 through A0610_23.
            Map(x => x.md5).Column("A0610_25");
            Map(x => x.issCancelamento).Column("A0610_18").Scale(2);
            Map(x => x.issAcrescimo).Column("A0610_19").Scale(2);
            Map(x => x.issDesconto).Column("A0610_20").Scale(2);
            Map(x => x.issIsento).Column("A0610_21").Scale(2);
            Map(x => x.issNaoIncidente).Column("A0610_22").Scale(2);
            Map(x => x.issSubstituicaoTributaria).Column("A0610_23").Scale(2);
            Map(x => x.cooNaoFiscalInicial).Column("A0610_26");
            Map(x => x.cooNaoFiscalFinal).Column("A0610_27");
            Map(x => x.cooPrimeiroComprovanteNaoFiscal).Column("A0610_28");
            // A0611_01 is the same column that the rate-line mapping uses as the first part of its
            // key. This collection is not marked Inverse, unlike the concentrator collections, so
            // the parent side also writes A0611_01 on the rate rows when the collection changes.
            this.HasMany(x => x.mapaResumoAliquotas).KeyColumn("A0611_01").Cascade.All().Not.LazyLoad();
        }
    }
}
