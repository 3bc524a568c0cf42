/*
 * Maps the CupomItem entity onto table EN0607 with FluentNHibernate, keyed by its parent cupom and
 * its ordem, with one column per remaining property.
 */
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Pdv;
using System.Runtime.InteropServices;

namespace ElneRia.Persistencia.Mapeamentos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class CupomItemMap : ClassMap<CupomItem>
    {
        public CupomItemMap()
        {
            // Unlike the concentrador item map, the parent cupom here has a single-column
            // identifier, so A0607_01 alone references it, while A0607_02 holds ordem.
            this.Table("EN0607");

            //Id
            CompositeId()
                .KeyReference(x => x.cupom, new[] { "A0607_01" }).KeyProperty(x => x.ordem, "A0607_02");

            //Campos
            Map(x => x.referencia).Column("A0607_03");
            Map(x => x.descricao).Column("A0607_04");
            Map(x => x.unidade).Column("A0607_05");
            // Quantity, unit value, discount and surcharge carry three decimal places.
            Map(x => x.quantidade).Column("A0607_06").Scale(3);
            Map(x => x.valorUnitario).Column("A0607_07").Scale(3);
            Map(x => x.valorDesconto).Column("A0607_08").Scale(3);
            Map(x => x.valorAcrescimo).Column("A0607_09").Scale(3);
            Map(x => x.tipoTributacao).Column("A0607_10");
            // Column numbers do not follow property order (cst in A0607_33, md5 in A0607_20);
            // NHibernate binds by column name, so the order of these Map calls does not matter.
            Map(x => x.cst).Column("A0607_33");
            Map(x => x.aliquota).Column("A0607_11").Scale(2);
            Map(x => x.status).Column("A0607_12");
            Map(x => x.operadorCancelamento).Column("A0607_13");
            Map(x => x.iat).Column("A0607_14");
            Map(x => x.aliquotaIndice).Column("A0607_15");
            Map(x => x.md5).Column("A0607_20");
            Map(x => x.tipoServicoUnidade).Column("A0607_16");
            Map(x => x.preVendaAtendente).Column("A0607_17");
            Map(x => x.referenciaVinculada).Column("A0607_18");
            Map(x => x.referenciaKit).Column("A0607_21");
            Map(x => x.ordemKit).Column("A0607_22");            
            Map(x => x.operadorDesconto).Column("A0607_23");
            Map(x => x.operadorAcrescimo).Column("A0607_24");
        }
    }
}
