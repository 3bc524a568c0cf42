/*
 * Maps CupomNaoFiscal onto table EN0624 with FluentNHibernate, identified by a single transacaoId
 * and owning a collection of cheques; columns 02 to 21 match the concentrador map's numbering, and
 * the trocoDoacao columns sit one number lower.
 */
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Pdv;
using System.Runtime.InteropServices;


namespace ElneRia.Persistencia.Mapeamentos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class CupomNaoFiscalMap : ClassMap<CupomNaoFiscal>
    {
        /// <summary>
        /// The cheque collection is not Inverse, so NHibernate sets the foreign key A0625_01 from
        /// this side when it saves the owner; Cascade.All carries saves and deletes to the cheques,
        /// and they load with the owner instead of lazily.
        /// </summary>
        public CupomNaoFiscalMap()
        {
            // The identifier in A0624_01 is Assigned: NHibernate generates nothing, so transacaoId
            // must be set before saving.
            this.Table("EN0624");

            //Id
            Id(x => x.transacaoId).Column("A0624_01").GeneratedBy.Assigned();

            //Campos
            Map(x => x.totalizadorIndice).Column("A0624_02");
            Map(x => x.totalizadorDescricao).Column("A0624_03");
            // The total keeps two decimal places.
            Map(x => x.valorTotal).Column("A0624_04").Scale(2);
            Map(x => x.horaInicial).Column("A0624_05");
            Map(x => x.horaTermino).Column("A0624_06");
            Map(x => x.clienteCpfCnpj).Column("A0624_07");
            Map(x => x.clienteNome).Column("A0624_08");
            Map(x => x.clienteLogradouro).Column("A0624_09");
            Map(x => x.clienteBairro).Column("A0624_10");
            Map(x => x.clienteCidade).Column("A0624_11");
            Map(x => x.clienteUf).Column("A0624_12");
            Map(x => x.clienteTelefone).Column("A0624_13");
            Map(x => x.operador).Column("A0624_14");
            Map(x => x.status).Column("A0624_15");
            Map(x => x.operadorCancelamento).Column("A0624_16");
            Map(x => x.clienteId).Column("A0624_17");
            Map(x => x.clienteDadoComplementar1).Column("A0624_18");
            Map(x => x.clienteDadoComplementar2).Column("A0624_19");
            Map(x => x.clienteDadoComplementar3).Column("A0624_20");
            Map(x => x.clienteDadoComplementar4).Column("A0624_21");
            Map(x => x.trocoDoacaoCpfAdquirente).Column("A0624_22");
            Map(x => x.trocoDoacaoCnpjOperadora).Column("A0624_23");
            Map(x => x.trocoDoacaoTituloCapitalizacao).Column("A0624_24");
            Map(x => x.trocoDoacaoCnpjEntidadeBeneficiada).Column("A0624_25");
            Map(x => x.trocoDoacaoRazaoEntidadeBeneficiada).Column("A0624_26");

            //Cheques
            HasMany(x => x.cheques).KeyColumn("A0625_01").Cascade.All().Not.LazyLoad();            
        }
    }
}
