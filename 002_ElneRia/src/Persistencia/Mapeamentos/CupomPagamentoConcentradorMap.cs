/*
 * Maps the CupomPagamentoConcentrador entity onto table EN0657 with FluentNHibernate, turning each
 * property into one column and the key into a reference plus an installment number.
 * TransacaoPagamentoConcentradorMap maps the same table and columns, but keys them as three plain
 * values instead.
 */
namespace ElneRia.Persistencia.Mapeamentos
{
    using FluentNHibernate.Mapping;
    using ElneRia.Persistencia.Entidades.Concentrador;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public class CupomPagamentoConcentradorMap : ClassMap<CupomPagamentoConcentrador>
    {
        public CupomPagamentoConcentradorMap()
        {
            this.Table("EN0657");
            // The referenced cupom's identifier is written into A0657_01 and A0657_08 in that
            // order, so the column order must follow that entity's key parts. Parcela then
            // separates the installments of one cupom.
            base.CompositeId().KeyReference(x => x.cupom, new string[] { "A0657_01", "A0657_08" }).KeyProperty(x => x.parcela, "A0657_02");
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
