/*
 * Maps the CupomConcentrador entity onto table EN0655 with FluentNHibernate. A row is keyed by the
 * pair transacaoId and numeroSequencialEcf, and every other mapped property goes to its own
 * numbered column. The three child collections (itens, financeiro, cheques) are joined on that
 * same two-part key. They are loaded together with the coupon and saved or deleted along with it.
 * Their key columns are written from the child side, not by this collection mapping.
 */
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Concentrador;
using System.Runtime.InteropServices;

namespace ElneRia.Persistencia.Mapeamentos
{
	/// <summary>
	/// ClassInterfaceType.None stops COM from generating a class interface, so COM clients can only
	/// reach this type through interfaces it implements explicitly.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class CupomConcentradorMap : ClassMap<CupomConcentrador>
	{
		#region Construtores
		
		/// <summary>
		/// FluentNHibernate reads the whole mapping from the calls made in this constructor; the
		/// order of the Map calls does not matter, only the column each one names.
		/// </summary>
		public CupomConcentradorMap()
		{
			this.Table("EN0655");
			// Both properties together identify one coupon, so two rows may share a transacaoId as
			// long as their numeroSequencialEcf differs. The two KeyProperty calls set the key
			// order that the collection key columns below must follow.
			this.CompositeId()
               .KeyProperty(x => x.transacaoId, "A0655_01")
               .KeyProperty(x => x.numeroSequencialEcf, "A0655_23");
            this.Map(x => x.ccf).Column("A0655_02");
            // Scale(2) declares two decimal places for the money columns, which takes effect where
            // the schema is built from this mapping.
            this.Map(x => x.valorProdutos).Column("A0655_03").Scale(2);
            this.Map(x => x.valorAcrescimo).Column("A0655_04").Scale(2);
            this.Map(x => x.valorDesconto).Column("A0655_05").Scale(2);
            this.Map(x => x.valorTotal).Column("A0655_06").Scale(2);
            this.Map(x => x.horaInicio).Column("A0655_07");
            this.Map(x => x.horaTermino).Column("A0655_08");
            this.Map(x => x.clienteCpfCnpj).Column("A0655_09");
            this.Map(x => x.clienteNome).Column("A0655_10");
            this.Map(x => x.clienteLogradouro).Column("A0655_11");
            this.Map(x => x.clienteBairro).Column("A0655_12");
            this.Map(x => x.clienteCidade).Column("A0655_13");
            this.Map(x => x.clienteUF).Column("A0655_14");
            this.Map(x => x.clienteTelefone).Column("A0655_15");
            this.Map(x => x.vendedorId).Column("A0655_16");
            this.Map(x => x.operador).Column("A0655_17");
            this.Map(x => x.status).Column("A0655_18");
            this.Map(x => x.operadorCancelamento).Column("A0655_19");
            this.Map(x => x.observacao1).Column("A0655_20");
            this.Map(x => x.observacao2).Column("A0655_21");
            this.Map(x => x.tabelaPreco).Column("A0655_22");
            this.Map(x => x.clienteId).Column("A0655_24");
            this.Map(x => x.condicaoPagamento).Column("A0655_25");
            this.Map(x => x.md5).Column("A0655_26");
            this.Map(x => x.davNumero).Column("A0655_27");
            this.Map(x => x.preVendaNumero).Column("A0655_28");
            this.Map(x => x.clienteDadoComplementar1).Column("A0655_29");
            this.Map(x => x.clienteDadoComplementar2).Column("A0655_30");
            this.Map(x => x.clienteDadoComplementar3).Column("A0655_31");
            this.Map(x => x.clienteDadoComplementar4).Column("A0655_32");
            this.Map(x => x.preVendaIdentificacao).Column("A0655_33");
            this.Map(x => x.preVendaNumeroPessoas).Column("A0655_34");
            this.Map(x => x.operadorDesconto).Column("A0655_35");
            // Column 45 is declared here, between 35 and 36; the column name decides where the
            // value is stored, not its place in this list.
            this.Map(x => x.numeroSerieNota).Column("A0655_45");
            this.Map(x => x.totalIcms).Column("A0655_36").Scale(2);
            this.Map(x => x.totalISS).Column("A0655_37").Scale(2);
            this.Map(x => x.trocoDoacaoCpfAdquirente).Column("A0655_38");
            this.Map(x => x.trocoDoacaoCnpjOperadora).Column("A0655_39");
            this.Map(x => x.trocoDoacaoTituloCapitalizacao).Column("A0655_40");
            this.Map(x => x.operadorLiberouClienteInativo).Column("A0655_41");
            this.Map(x => x.numeroNotaVinculada).Column("A0655_42");
            this.Map(x => x.trocoDoacaoCnpjEntidadeBeneficiada).Column("A0655_43");
            this.Map(x => x.trocoDoacaoRazaoEntidadeBeneficiada).Column("A0655_44");
            this.Map(x => x.numeroCfe).Column("A0655_46");
            this.Map(x => x.ambienteEmissao).Column("A0655_47");
            this.Map(x => x.formaEmissao).Column("A0655_48");
            this.Map(x => x.statusSefaz).Column("A0655_49");
            this.Map(x => x.dataHoraAutorizacao).Column("A0655_50");
            this.Map(x => x.chaveAcesso).Column("A0655_51");
            this.Map(x => x.protocoloAutorizacao).Column("A0655_52");
            this.Map(x => x.protocoloCancelamento).Column("A0655_53");
            this.Map(x => x.informacaoRetornoSefaz).Column("A0655_54");
            this.Map(x => x.cepCliente).Column("A0655_55");
            this.Map(x => x.codigoRetornoSefaz).Column("A0655_56");
            this.Map(x => x.chaveCancelamento).Column("A0655_57");
            this.Map(x => x.cfeCancelamento).Column("A0655_58");
            // The two key columns are matched in order to the composite id, so A0656_01 pairs with
            // transacaoId and A0656_15 with numeroSequencialEcf. Swapping them would join items to
            // the wrong coupon. Cascade.All saves and deletes items with the coupon, and AsBag
            // keeps them unordered with duplicates allowed. Not.LazyLoad fetches them when the
            // coupon loads, and Inverse leaves the key columns to the item side.
            this.HasMany(x => x.itens)
            .KeyColumns.Add("A0656_01", "A0656_15").Cascade.All().AsBag()
            .Not.LazyLoad()
            .Inverse();
            // The financial entries follow the same pattern as the items: A0657_01 pairs with
            // transacaoId and A0657_08 with numeroSequencialEcf.
            this.HasMany(x => x.financeiro)
           .KeyColumns.Add("A0657_01", "A0657_08").Cascade.All().AsBag()
           .Not.LazyLoad()
           .Inverse();
            // The cheques are joined the same way, with A0665_01 paired to transacaoId and
            // A0665_13 to numeroSequencialEcf.
            this.HasMany(x => x.cheques)
            .KeyColumns.Add("A0665_01", "A0665_13").Cascade.All().AsBag()
            .Not.LazyLoad()
            .Inverse();
        }

		#endregion
	}
}
