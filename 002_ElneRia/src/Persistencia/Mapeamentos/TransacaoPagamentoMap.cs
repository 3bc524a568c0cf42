/*
 * Maps TransacaoPagamento to table EN0608 with FluentNHibernate. Rows are keyed by transaction and
 * installment number, and the other columns hold the payment amount, due date, status and the
 * tef-prefixed card data.
 */
using System.Runtime.InteropServices;



using FluentNHibernate.Mapping;

using ElneRia.Persistencia.Entidades.Pdv;

namespace ElneRia.Persistencia.Mapeamentos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class TransacaoPagamentoMap : ClassMap<TransacaoPagamento>
    {
        public TransacaoPagamentoMap()
        {
            this.Table("EN0608");
            // The key is the pair transacaoId and parcela, so one transaction can have many
            // payment rows, one per parcela. NHibernate compares such composite keys through the
            // entity's Equals and GetHashCode.
            this.CompositeId()
               .KeyProperty(x => x.transacaoId, "A0608_01")
               .KeyProperty(x => x.parcela, "A0608_02");
            this.Map(x => x.formaPagamentoId).Column("A0608_03");
            // valor and tefValorTaxa are the only columns here declared with Scale(2), fixing them
            // to two decimal places.
            this.Map(x => x.valor).Column("A0608_04").Scale(2);
            this.Map(x => x.vencimento).Column("A0608_05");
            this.Map(x => x.observacao).Column("A0608_06");
            this.Map(x => x.status).Column("A0608_07");
            this.Map(x => x.md5).Column("A0608_09");
            this.Map(x => x.tefNsu).Column("A0608_10");
            this.Map(x => x.tefRedeAutorizadora).Column("A0608_11");
            this.Map(x => x.tefBandeira).Column("A0608_12");
            this.Map(x => x.tefNumeroParcelas).Column("A0608_13");
            this.Map(x => x.tefCodigoAutorizacao).Column("A0608_14");
            this.Map(x => x.tefCodigoControle).Column("A0608_15");
            this.Map(x => x.tefValorTaxa).Column("A0608_16").Scale(2);
            this.Map(x => x.tefCodigoTipoServico).Column("A0608_17");
            this.Map(x => x.tefTipoTransacao).Column("A0608_19");
            this.Map(x => x.tefTipoTroco).Column("A0608_20");
            this.Map(x => x.tefInstituicao).Column("A0608_22");
        }
    }
}
