/*
 * Maps NotaManual onto table EN0613 with a single assigned key, a flat set of header, customer and
 * status columns, and two child collections for items and payments. Loading a note pulls both
 * collections at once, and saving or deleting it carries the same operation to every item and
 * payment in them.
 */
namespace ElneRia.Persistencia.Mapeamentos
{
    using FluentNHibernate.Mapping;
    using ElneRia.Persistencia.Entidades.Pdv;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public class NotaManualMap : ClassMap<NotaManual>
    {
        public NotaManualMap()
        {
            this.Table("EN0613");
            // GeneratedBy.Assigned means NHibernate never creates this value, so transacaoId must
            // be set, and unique, before the note is saved.
            this.Id(x => x.transacaoId).Column("A0613_01").GeneratedBy.Assigned();
            base.Map(x => x.tipoMovimentacao).Column("A0613_02");
            base.Map(x => x.emitente).Column("A0613_03");
            base.Map(x => x.modelo).Column("A0613_04");
            base.Map(x => x.serie).Column("A0613_05");
            base.Map(x => x.numero).Column("A0613_06");
            base.Map(x => x.dataEmissao).Column("A0613_07");
            // Scale(2) declares two decimal places for this money column and for the other money
            // columns below.
            base.Map(x => x.valorProdutos).Column("A0613_08").Scale(2);
            base.Map(x => x.valorAcrescimo).Column("A0613_09").Scale(2);
            base.Map(x => x.valorDesconto).Column("A0613_10").Scale(2);
            base.Map(x => x.valorTotal).Column("A0613_11").Scale(2);
            base.Map(x => x.clienteCpfCnpj).Column("A0613_12");
            base.Map(x => x.clienteIeRg).Column("A0613_13");
            base.Map(x => x.clienteNomeRazao).Column("A0613_14");
            base.Map(x => x.clienteLogradouro).Column("A0613_15");
            base.Map(x => x.clienteBairro).Column("A0613_16");
            base.Map(x => x.clienteCidade).Column("A0613_17");
            base.Map(x => x.clienteCep).Column("A0613_18");
            base.Map(x => x.clienteUf).Column("A0613_19");
            base.Map(x => x.clienteTelefone).Column("A0613_20");
            base.Map(x => x.status).Column("A0613_21");
            base.Map(x => x.vendedorId).Column("A0613_22");
            base.Map(x => x.operador).Column("A0613_23");
            base.Map(x => x.numeroSequencialEcf).Column("A0613_25");
            base.Map(x => x.numeroCupom).Column("A0613_26");
            base.Map(x => x.cfop).Column("A0613_27");
            base.Map(x => x.naturezaOperacao).Column("A0613_28");
            base.Map(x => x.tabelaPreco).Column("A0613_29");
            base.Map(x => x.clienteCodigoIbgeCidade).Column("A0613_30");
            base.Map(x => x.dataMovimento).Column("A0613_31");
            base.Map(x => x.dataAtualizacao).Column("A0613_32");
            base.Map(x => x.clienteId).Column("A0613_33");
            base.Map(x => x.md5).Column("A0613_34");
            base.Map(x => x.operadorLiberouclienteInativo).Column("A0613_35");
            base.Map(x => x.concentrado).Column("A0613_36");
            base.Map(x => x.concentradoAposAtualizacao).Column("A0613_37");
            base.Map(x => x.clienteEnderecoNumero).Column("A0613_38");
            base.Map(x => x.clienteEnderecoComplemento).Column("A0613_39");
            // A0614_01 is the column on the item side that holds this note's key. Cascade.All
            // saves, updates and deletes items along with the note, and Not.LazyLoad fetches them
            // with the note rather than on first access.
            base.HasMany<NotaManualItem>(x => x.itens).KeyColumn("A0614_01").Cascade.All().Not.LazyLoad();
            // A0615_01 is also the nota part of NotaManualPagamentoMap's composite key, so this
            // collection and the payment's own key write the same column and must agree.
            base.HasMany<NotaManualPagamento>(x => x.financeiro).KeyColumn("A0615_01").Cascade.All().Not.LazyLoad();
        }
    }
}
