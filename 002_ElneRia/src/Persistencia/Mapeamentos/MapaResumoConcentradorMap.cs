/*
 * Maps MapaResumoConcentrador to table EN0658. It carries the same totals as MapaResumo, but under
 * a two-part key, and attaches its tax-rate lines. Column numbers don't follow declaration order:
 * the second key part sits in A0658_15, between the emission time and the gross total. Saving or
 * deleting a record also saves or deletes its rate lines, and loading it fetches them at once.
 */
namespace ElneRia.Persistencia.Mapeamentos
{
    using FluentNHibernate.Mapping;
    using ElneRia.Persistencia.Entidades.Concentrador;
    using ElneRia.Persistencia.Entidades.Pdv;
    using System.Linq;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public class MapaResumoConcentradorMap : ClassMap<MapaResumoConcentrador>
    {
        public MapaResumoConcentradorMap()
        {
            this.Table("EN0658");
            // Composite keys get no generator, so transacaoId and numeroSequencialEcf must both be
            // filled before saving. One transaction id can appear under several sequence numbers.
            CompositeId()
                .KeyProperty(x => x.transacaoId, "A0658_01")
                .KeyProperty(x => x.numeroSequencialEcf, "A0658_15");
            Map(x => x.cooFiscalInicial).Column("A0658_02");
            Map(x => x.cooFiscalFinal).Column("A0658_03");
            Map(x => x.gtInicial).Column("A0658_04").Scale(2);
            Map(x => x.gtFinal).Column("A0658_05").Scale(2);
            Map(x => x.crz).Column("A0658_06");
            Map(x => x.icmsCancelamento).Column("A0658_07").Scale(2);
            Map(x => x.icmsAcrescimo).Column("A0658_08").Scale(2);
            Map(x => x.icmsDesconto).Column("A0658_09").Scale(2);
            Map(x => x.icmsIsento).Column("A0658_10").Scale(2);
            Map(x => x.icmsNaoIncidente).Column("A0658_11").Scale(2);
            Map(x => x.icmsSubstituicaoTributaria).Column("A0658_12").Scale(2);
            Map(x => x.reducaoDataEmissao).Column("A0658_13");
            Map(x => x.reducaoHoraEmissao).Column("A0658_14");
            Map(x => x.totalBruto).Column("A0658_16").Scale(2);
            Map(x => x.reducacaoCoo).Column("A0658_17");
            Map(x => x.reducacaoTipoEmissao).Column("A0658_18");
            Map(x => x.md5).Column("A0658_19");
            Map(x => x.issCancelamento).Column("A0658_20").Scale(2);
            Map(x => x.issAcrescimo).Column("A0658_21").Scale(2);
            Map(x => x.issDesconto).Column("A0658_22").Scale(2);
            Map(x => x.issIsento).Column("A0658_23").Scale(2);
            Map(x => x.issNaoIncidente).Column("A0658_24").Scale(2);
            Map(x => x.issSubstituicaoTributaria).Column("A0658_25").Scale(2);
            Map(x => x.cooNaoFiscalInicial).Column("A0658_26");
            Map(x => x.cooNaoFiscalFinal).Column("A0658_27");
            Map(x => x.cooPrimeiroComprovanteNaoFiscal).Column("A0658_28");
            // The child key columns pair with the parent key by position: A0659_01 takes
            // transacaoId and A0659_05 takes numeroSequencialEcf. Inverse leaves the writing of
            // those columns to the child rows, so each child must hold its parent's key values.
            this.HasMany(x => x.aliquotas).KeyColumns.Add("A0659_01", "A0659_05").Cascade.All().Inverse().Not.LazyLoad();
        }
    }
}
