/*
 * Maps NotaManualConcentrador to table EN0650. Each row records a manual note: its movement type,
 * the note's model, series and number, its amounts, and the customer's identity and address. A
 * note also carries the seller, operator, CFOP and price table. The note owns two child
 * collections, its financial entries and its items, both keyed by the note's two-part key. Both
 * are saved and deleted with the note and fetched as soon as it is loaded.
 */
namespace ElneRia.Persistencia.Mapeamentos
{
    using FluentNHibernate.Mapping;
    using ElneRia.Persistencia.Entidades.Concentrador;
    using System.Linq;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public class NotaManualConcentradorMap : ClassMap<NotaManualConcentrador>
    {
        public NotaManualConcentradorMap()
        {
            this.Table("EN0650");
            // Both key parts are assigned by the caller, since composite ids have no generator.
            // A0650_25 holds the second part, which is why the column numbering for ordinary
            // fields skips it.
            CompositeId()
                .KeyProperty(x => x.transacaoId, "A0650_01")
                .KeyProperty(x => x.numeroSequencialEcf, "A0650_25");
            Map(x => x.tipoMovimentacao).Column("A0650_02");
            Map(x => x.emitente).Column("A0650_03");
            Map(x => x.modelo).Column("A0650_04");
            Map(x => x.serie).Column("A0650_05");
            Map(x => x.numero).Column("A0650_06");
            Map(x => x.dataEmissao).Column("A0650_07");
            Map(x => x.valorProdutos).Column("A0650_08").Scale(2);
            Map(x => x.valorAcrescimo).Column("A0650_09").Scale(2);
            Map(x => x.valorDesconto).Column("A0650_10").Scale(2);
            Map(x => x.valorTotal).Column("A0650_11").Scale(2);
            Map(x => x.clienteCpfCnpj).Column("A0650_12");
            Map(x => x.clienteIeRg).Column("A0650_13");
            Map(x => x.clienteNomeRazao).Column("A0650_14");
            Map(x => x.clienteLogradouro).Column("A0650_15");
            Map(x => x.clienteBairro).Column("A0650_16");
            Map(x => x.clienteCidade).Column("A0650_17");
            Map(x => x.clienteCep).Column("A0650_18");
            Map(x => x.clienteUf).Column("A0650_19");
            Map(x => x.clienteTelefone).Column("A0650_20");
            Map(x => x.status).Column("A0650_21");
            Map(x => x.vendedorId).Column("A0650_22");
            Map(x => x.operador).Column("A0650_23");
            // Ordinary columns resume at A0650_26 after the key column A0650_25. Numbers continue
            // from there up to A0650_41.
            Map(x => x.numeroCupom).Column("A0650_26");
            Map(x => x.cfop).Column("A0650_27");
            Map(x => x.naturezaOperacao).Column("A0650_28");
            Map(x => x.tabelaPreco).Column("A0650_29");
            Map(x => x.clienteCodigoIbgeCidade).Column("A0650_30");
            Map(x => x.dataMovimento).Column("A0650_31");
            Map(x => x.clienteId).Column("A0650_33");
            Map(x => x.md5).Column("A0650_34");
            Map(x => x.valorDescontoFatura).Column("A0650_35").Scale(2);
            Map(x => x.valorTotalFatura).Column("A0650_36").Scale(2);
            Map(x => x.operadorLiberouclienteInativo).Column("A0650_37");
            Map(x => x.identificacaoFatura).Column("A0650_38");
            Map(x => x.clienteEnderecoNumero).Column("A0650_39");
            Map(x => x.clienteEnderecoComplemento).Column("A0650_40");
            Map(x => x.valorDescontoTotal).Column("A0650_41");
            // A0651_01 and A0651_07 match transacaoId and numeroSequencialEcf by position. With
            // Inverse, each financial entry must itself hold those key values for the link to be
            // stored.
            this.HasMany(x => x.financeiro).KeyColumns.Add("A0651_01", "A0651_07").Cascade.All().Inverse().Not.LazyLoad();
            // The items follow the same rule. A0652_01 takes transacaoId and A0652_14 takes
            // numeroSequencialEcf, and each item row writes them itself.
            this.HasMany(x => x.itens).KeyColumns.Add("A0652_01", "A0652_14").Cascade.All().Inverse().Not.LazyLoad();
        }
    }
}
