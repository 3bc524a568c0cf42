/*
 * Maps the Cupom entity onto table EN0606 for FluentNHibernate, tying each property to a fixed
 * column and declaring three child collections. NHibernate reads this mapping when its session
 * factory is configured. After that, loading a Cupom also fetches its itens, financeiro and
 * cheques, and saving or deleting one carries those children along. The database never supplies
 * the transacaoId key; the application does.
 */
using System.Runtime.InteropServices;
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Pdv;

namespace ElneRia.Persistencia.Mapeamentos
{
    /// <summary>
    /// ClassInterfaceType.None keeps COM from getting an automatically generated class interface
    /// for this map class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CupomMap : ClassMap<Cupom>
    {
        public CupomMap()
        {
            Table("EN0606");

            // Assigned generation means NHibernate never creates this key, so transacaoId must
            // already hold its value before the Cupom is saved.
            Id(x => x.transacaoId).Column("A0606_01").GeneratedBy.Assigned();
            Map(x => x.ccf).Column("A0606_02");
            // Scale(2) declares two decimal places for the monetary columns, as it does again for
            // the ICMS and ISS totals further down.
            Map(x => x.valorProdutos).Column("A0606_03").Scale(2);
            Map(x => x.valorAcrescimo).Column("A0606_04").Scale(2);
            Map(x => x.valorDesconto).Column("A0606_05").Scale(2);
            Map(x => x.valorTotal).Column("A0606_06").Scale(2);
            Map(x => x.horaInicio).Column("A0606_07");
            Map(x => x.horaTermino).Column("A0606_08");

            Map(x => x.cupomFechado).Column("A0606_32");
            Map(x => x.totalIcms).Column("A0606_39").Scale(2);
            Map(x => x.totalISS).Column("A0606_40").Scale(2);

            // Column numbers do not follow property order. Each property is bound to its column by
            // its own line alone, so moving lines changes nothing, but renaming a column breaks
            // reads of rows already stored.
            Map(x => x.vendedorId).Column("A0606_16");
            Map(x => x.status).Column("A0606_18");
            Map(x => x.observacao1).Column("A0606_20");
            Map(x => x.observacao2).Column("A0606_21");
            Map(x => x.condicaoPagamento).Column("A0606_25");
            Map(x => x.tabelaPreco).Column("A0606_22");
            Map(x => x.md5).Column("A0606_35");
            Map(x => x.numeroSerieNota).Column("A0606_51");
            Map(x => x.numeroNotaVinculada).Column("A0606_45");
            Map(x => x.clienteId).Column("A0606_24");
            Map(x => x.clienteCpfCnpj).Column("A0606_09");
            Map(x => x.clienteNome).Column("A0606_10");
            Map(x => x.clienteLogradouro).Column("A0606_11");
            Map(x => x.clienteBairro).Column("A0606_12");
            Map(x => x.clienteCidade).Column("A0606_13");
            Map(x => x.clienteUF).Column("A0606_14");
            Map(x => x.clienteTelefone).Column("A0606_15");
            Map(x => x.clienteDadoComplementar1).Column("A0606_28");
            Map(x => x.clienteDadoComplementar2).Column("A0606_29");
            Map(x => x.clienteDadoComplementar3).Column("A0606_30");
            Map(x => x.clienteDadoComplementar4).Column("A0606_31");
            Map(x => x.operador).Column("A0606_17");
            Map(x => x.operadorLiberouClienteInativo).Column("A0606_44");
            Map(x => x.operadorCancelamento).Column("A0606_19");
            Map(x => x.operadorDesconto).Column("A0606_34");
            Map(x => x.trocoDoacaoCpfAdquirente).Column("A0606_41");
            Map(x => x.trocoDoacaoCnpjOperadora).Column("A0606_42");
            Map(x => x.trocoDoacaoTituloCapitalizacao).Column("A0606_43");
            Map(x => x.trocoDoacaoCnpjEntidadeBeneficiada).Column("A0606_48");
            Map(x => x.trocoDoacaoRazaoEntidadeBeneficiada).Column("A0606_49");
            Map(x => x.numeroCfe).Column("A0606_53");
            Map(x => x.ambienteEmissao).Column("A0606_54");
            Map(x => x.formaEmissao).Column("A0606_55");
            Map(x => x.statusSefaz).Column("A0606_56");
            Map(x => x.dataHoraAutorizacao).Column("A0606_57");
            Map(x => x.chaveAcesso).Column("A0606_58");
            Map(x => x.protocoloAutorizacao).Column("A0606_59");
            Map(x => x.protocoloCancelamento).Column("A0606_60");
            Map(x => x.informacaoRetornoSefaz).Column("A0606_61");
            Map(x => x.cepCliente).Column("A0606_62");

            Map(x => x.codigoRetornoSefaz).Column("A0606_63");
            Map(x => x.chaveCancelamento).Column("A0606_65");
            Map(x => x.cfeCancelamento).Column("A0606_66");

            Map(x => x.davNumero).Column("A0606_26");
            Map(x => x.preVendaNumero).Column("A0606_27");

            Map(x => x.preVendaIdentificacao).Column("A0606_36");
            Map(x => x.preVendaNumeroPessoas).Column("A0606_37");

            // Each collection is found through the cupom's transacaoId stored in the child table's
            // key column. Cascade.All passes save, update and delete on to the children.
            // Not.LazyLoad fetches them together with the parent, so they are already filled when
            // the Cupom comes back.
            HasMany(x => x.itens).KeyColumn("A0607_01").Cascade.All().Not.LazyLoad();
            // A0608_01 is the same column that CupomPagamentoMap uses for the cupom reference in
            // its composite key, so both mappings write the cupom's id into it.
            HasMany(x => x.financeiro).KeyColumn("A0608_01").Cascade.All().Not.LazyLoad();
            HasMany(x => x.cheques).KeyColumn("A0625_01").Cascade.All().Not.LazyLoad();
        }
    }
}
