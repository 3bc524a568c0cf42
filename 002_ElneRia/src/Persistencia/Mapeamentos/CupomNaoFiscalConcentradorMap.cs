/*
 * Maps CupomNaoFiscalConcentrador onto table EN0667 with FluentNHibernate. Its key is made of
 * transacaoId and numeroSequencialEcf. Each scalar property gets one column. It also owns a
 * collection of cheques that is saved, updated and deleted along with its owner and loaded
 * together with it.
 */
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Concentrador;
using System.Runtime.InteropServices;


namespace ElneRia.Persistencia.Mapeamentos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class CupomNaoFiscalConcentradorMap : ClassMap<CupomNaoFiscalConcentrador>
    {
        /// <summary>
        /// The cheques bag is unordered, and its key columns A0665_01 and A0665_13 must line up in
        /// order with this entity's key columns; because it is Inverse, NHibernate writes those
        /// columns from the cheque side, so each cheque must reference its owner before saving.
        /// </summary>
        public CupomNaoFiscalConcentradorMap()
        {
            // Both key parts are plain properties with no generator, so the caller sets them
            // before saving.
            this.Table("EN0667");

            //Id
            CompositeId().KeyProperty(x => x.transacaoId, "A0667_01").KeyProperty(x => x.numeroSequencialEcf, "A0667_22");

            //Campos            
            Map(x => x.totalizadorIndice).Column("A0667_02");
            Map(x => x.totalizadorDescricao).Column("A0667_03");
            // The total keeps two decimal places.
            Map(x => x.valorTotal).Column("A0667_04").Scale(2);
            Map(x => x.horaInicial).Column("A0667_05");
            Map(x => x.horaTermino).Column("A0667_06");
            Map(x => x.clienteCpfCnpj).Column("A0667_07");
            Map(x => x.clienteNome).Column("A0667_08");
            Map(x => x.clienteLogradouro).Column("A0667_09");
            Map(x => x.clienteBairro).Column("A0667_10");
            Map(x => x.clienteCidade).Column("A0667_11");
            Map(x => x.clienteUf).Column("A0667_12");
            Map(x => x.clienteTelefone).Column("A0667_13");
            Map(x => x.operador).Column("A0667_14");
            Map(x => x.status).Column("A0667_15");
            Map(x => x.operadorCancelamento).Column("A0667_16");
            Map(x => x.clienteId).Column("A0667_17");
            Map(x => x.clienteDadoComplementar1).Column("A0667_18");
            Map(x => x.clienteDadoComplementar2).Column("A0667_19");
            Map(x => x.clienteDadoComplementar3).Column("A0667_20");
            Map(x => x.clienteDadoComplementar4).Column("A0667_21");
            Map(x => x.trocoDoacaoCpfAdquirente).Column("A0667_23");
            Map(x => x.trocoDoacaoCnpjOperadora).Column("A0667_24");
            Map(x => x.trocoDoacaoTituloCapitalizacao).Column("A0667_25");
            Map(x => x.trocoDoacaoCnpjEntidadeBeneficiada).Column("A0667_26");
            Map(x => x.trocoDoacaoRazaoEntidadeBeneficiada).Column("A0667_27");

            //Cheques
            HasMany(x => x.cheques).AsBag().KeyColumns.Add("A0665_01", "A0665_13").Cascade.All().Inverse().Not.LazyLoad();            
        }
    }
}
