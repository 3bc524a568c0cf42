/*
 * Maps NotaManualItemConcentrador to table EN0652, keyed by the referenced nota plus ordem. It has
 * the properties of NotaManualItemMap in a different column order, plus totalNFE.
 */
using System.Runtime.InteropServices;
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Concentrador;

namespace ElneRia.Persistencia.Mapeamentos {
    [ClassInterface(ClassInterfaceType.None)]
    public class NotaManualItemConcentradorMap : ClassMap<NotaManualItemConcentrador> {
        public NotaManualItemConcentradorMap() {
            Table("EN0652");

            // The nota reference spans A0652_01 and A0652_14, which is a two-part identifier on
            // the referenced entity. Because _14 belongs to the key, baseCalculoIcms moves to _15.
            CompositeId()
                .KeyReference(x => x.nota, "A0652_01", "A0652_14")
                .KeyProperty(x => x.ordem, "A0652_02");

            Map(x => x.referencia).Column("A0652_03");
            Map(x => x.descricao).Column("A0652_04");
            Map(x => x.unidade).Column("A0652_05");
            // quantidade and valorUnitario carry three decimal places, while the other decimal
            // columns below use two.
            Map(x => x.quantidade).Column("A0652_06").Scale(3);
            Map(x => x.valorUnitario).Column("A0652_07").Scale(3);
            Map(x => x.tipoTributacao).Column("A0652_08");
            Map(x => x.aliquota).Column("A0652_09").Scale(2);
            Map(x => x.cfop).Column("A0652_10");
            Map(x => x.cst).Column("A0652_11");
            Map(x => x.aliquotaIPI).Column("A0652_12").Scale(2);
            Map(x => x.valorIPI).Column("A0652_13").Scale(2);
            Map(x => x.baseCalculoIcms).Column("A0652_15").Scale(2);
            Map(x => x.status).Column("A0652_16");
            Map(x => x.dataMovimentacao).Column("A0652_17");
            Map(x => x.tipo).Column("A0652_18");
            Map(x => x.tipoServicoUnidade).Column("A0652_19");
            Map(x => x.valorDesconto).Column("A0652_20").Scale(2);
            Map(x => x.valorAcrescimo).Column("A0652_21").Scale(2);
            Map(x => x.origem).Column("A0652_22");
            Map(x => x.md5).Column("A0652_23");
            Map(x => x.totalNFE).Column("A0652_24").Scale(2);
            // referenciaVinculada sits at _25 here but at _15 in EN0614, so column numbers cannot
            // be copied between the two item mappings.
            Map(x => x.referenciaVinculada).Column("A0652_25");
            Map(x => x.operadorDesconto).Column("A0652_26");
        }
    }
}
