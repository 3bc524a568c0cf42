/*
 * Maps TransacaoPagamentoConcentrador onto table EN0657, the same table and columns that
 * CupomPagamentoConcentradorMap maps, so both entities read and write the same rows. Here the key
 * is three plain values rather than a reference, so a row can be loaded without loading a cupom.
 */
namespace ElneRia.Persistencia.Mapeamentos
{
    using FluentNHibernate.Mapping;
    using ElneRia.Persistencia.Entidades.Concentrador;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public class TransacaoPagamentoConcentradorMap : ClassMap<TransacaoPagamentoConcentrador>
    {
        public TransacaoPagamentoConcentradorMap()
        {
            this.Table("EN0657");
            // A0657_01 and A0657_08 are the two columns that the cupom reference fills in the
            // other mapping. Here they become transacaoId and numeroSequencialEcf, with parcela
            // between them in key order.
            base.CompositeId().KeyProperty(x => x.transacaoId, "A0657_01").KeyProperty(x => x.parcela, "A0657_02").KeyProperty(x => x.numeroSequencialEcf, "A0657_08");
            base.Map(x => x.formaPagamentoId).Column("A0657_03");
            base.Map(x => x.valor).Column("A0657_04").Scale(2);
            base.Map(x => x.vencimento).Column("A0657_05");
            base.Map(x => x.observacao).Column("A0657_06");
            base.Map(x => x.status).Column("A0657_07");
            base.Map(x => x.md5).Column("A0657_09");
            base.Map(x => x.tefNsu).Column("A0657_10");
            base.Map(x => x.tefRedeAutorizadora).Column("A0657_11");
            base.Map(x => x.tefBandeira).Column("A0657_12");
            base.Map(x => x.tefNumeroParcelas).Column("A0657_13");
            base.Map(x => x.tefCodigoAutorizacao).Column("A0657_14");
            base.Map(x => x.tefCodigoControle).Column("A0657_15");
            base.Map(x => x.tefValorTaxa).Column("A0657_16").Scale(2);
            base.Map(x => x.tefCodigoTipoServico).Column("A0657_17");
            base.Map(x => x.tefTipoTransacao).Column("A0657_18");
            base.Map(x => x.tefTipoTroco).Column("A0657_19");
            base.Map(x => x.tefInstituicao).Column("A0657_20");
        }
    }
}
