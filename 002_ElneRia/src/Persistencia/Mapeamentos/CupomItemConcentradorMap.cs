/*
 * Maps the CupomItemConcentrador entity onto table EN0656 with FluentNHibernate; the constructor
 * declares the table, a composite key and one column per property, and NHibernate reads it when it
 * builds its configuration.
 */
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Concentrador;
using System.Runtime.InteropServices;


namespace ElneRia.Persistencia.Mapeamentos
{
    /// <summary>
    /// ClassInterfaceType.None makes COM interop generate no class interface for this type.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CupomItemConcentradorMap : ClassMap<CupomItemConcentrador>
    {
        public CupomItemConcentradorMap()
        {
            // The key is the parent cupom, whose two-part identifier fills A0656_01 and A0656_15
            // in that identifier's column order, plus ordem in A0656_02; NHibernate compares these
            // keys through the entity's Equals and GetHashCode.
            this.Table("EN0656");

            //Id
            CompositeId()
                .KeyReference(x => x.cupom, new[] { "A0656_01", "A0656_15" }).KeyProperty(x => x.ordem, "A0656_02");

            //Campos
            Map(x => x.referencia).Column("A0656_03");
            Map(x => x.descricao).Column("A0656_04");
            Map(x => x.unidade).Column("A0656_05");
            // Three decimal places here; aliquota below keeps two.
            Map(x => x.quantidade).Column("A0656_06").Scale(3);
            Map(x => x.valorUnitario).Column("A0656_07").Scale(3);
            Map(x => x.valorDesconto).Column("A0656_08").Scale(3);
            Map(x => x.valorAcrescimo).Column("A0656_09").Scale(3);
            Map(x => x.tipoTributacao).Column("A0656_10");
            Map(x => x.cst).Column("A0656_27");
            Map(x => x.aliquota).Column("A0656_11").Scale(2);
            Map(x => x.status).Column("A0656_12");
            Map(x => x.operadorCancelamento).Column("A0656_13");
            Map(x => x.iat).Column("A0656_14");
            Map(x => x.aliquotaIndice).Column("A0656_16");
            Map(x => x.md5).Column("A0656_17");
            Map(x => x.tipoServicoUnidade).Column("A0656_18");
            Map(x => x.preVendaAtendente).Column("A0656_19");
            Map(x => x.referenciaVinculada).Column("A0656_20");
            Map(x => x.referenciaKit).Column("A0656_21");
            Map(x => x.ordemKit).Column("A0656_22");            
            Map(x => x.operadorDesconto).Column("A0656_23");
            Map(x => x.operadorAcrescimo).Column("A0656_24");
        }
    }
}
