/*
 * Maps each payment installment of a cupom onto table EN0608. A row is identified by the owning
 * cupom plus its installment number. The other columns are plain values for amount, due date,
 * status and the tef-prefixed fields.
 */
using System.Runtime.InteropServices;
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Pdv;

namespace ElneRia.Persistencia.Mapeamentos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class CupomPagamentoMap : ClassMap<CupomPagamento>
    {
        public CupomPagamentoMap()
        {
            Table("EN0608");
            // The key pairs a reference to the cupom, stored as its id in A0608_01, with parcela.
            // One cupom can therefore hold parcela 1, 2, 3 and so on, while each pair stays
            // unique. A0608_01 is also the key column of Cupom.financeiro.
            CompositeId()
                .KeyReference(x => x.cupom, "A0608_01")
                .KeyProperty(x => x.parcela, "A0608_02");

            Map(x => x.formaPagamentoId).Column("A0608_03");
            Map(x => x.valor).Column("A0608_04").Scale(2);
            Map(x => x.vencimento).Column("A0608_05");
            Map(x => x.observacao).Column("A0608_06");
            Map(x => x.status).Column("A0608_07");
            Map(x => x.md5).Column("A0608_09");

            Map(x => x.tefNsu).Column("A0608_10");
            Map(x => x.tefRedeAutorizadora).Column("A0608_11");
            Map(x => x.tefBandeira).Column("A0608_12");
            Map(x => x.tefNumeroParcelas).Column("A0608_13");
            Map(x => x.tefCodigoAutorizacao).Column("A0608_14");
            Map(x => x.tefCodigoControle).Column("A0608_15");
            Map(x => x.tefValorTaxa).Column("A0608_16").Scale(2);
            Map(x => x.tefCodigoTipoServico).Column("A0608_17");
            Map(x => x.tefTipoTransacao).Column("A0608_19");
            Map(x => x.tefTipoTroco).Column("A0608_20");
            Map(x => x.tefInstituicao).Column("A0608_22");
        }
    }
}
