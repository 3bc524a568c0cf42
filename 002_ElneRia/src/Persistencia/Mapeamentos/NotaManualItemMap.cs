/*
 * Maps NotaManualItem to table EN0614 with FluentNHibernate, keyed by the referenced nota and an
 * ordem, with each remaining property stored in its own column.
 */
using System.Runtime.InteropServices;
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Pdv;

namespace ElneRia.Persistencia.Mapeamentos {
    [ClassInterface(ClassInterfaceType.None)]
    public class NotaManualItemMap : ClassMap<NotaManualItem> {
        public NotaManualItemMap() {
            Table("EN0614");

            // Here the nota reference needs only A0614_01, so baseCalculoIcms follows straight on
            // at _14 with no key column in between.
            CompositeId()
                .KeyReference(x => x.nota, "A0614_01")
                .KeyProperty(x => x.ordem, "A0614_02");

            Map(x => x.referencia).Column("A0614_03");
            Map(x => x.descricao).Column("A0614_04");
            Map(x => x.unidade).Column("A0614_05");
            // quantidade and valorUnitario keep three decimal places; aliquota, the IPI fields,
            // baseCalculoIcms and valorDesconto keep two.
            Map(x => x.quantidade).Column("A0614_06").Scale(3);
            Map(x => x.valorUnitario).Column("A0614_07").Scale(3);
            Map(x => x.tipoTributacao).Column("A0614_08");
            Map(x => x.aliquota).Column("A0614_09").Scale(2);
            Map(x => x.cfop).Column("A0614_10");
            Map(x => x.cst).Column("A0614_11");
            Map(x => x.aliquotaIPI).Column("A0614_12").Scale(2);
            Map(x => x.valorIPI).Column("A0614_13").Scale(2);
            Map(x => x.baseCalculoIcms).Column("A0614_14").Scale(2);
            Map(x => x.referenciaVinculada).Column("A0614_15");
            Map(x => x.status).Column("A0614_16");
            Map(x => x.dataMovimentacao).Column("A0614_17");
            Map(x => x.tipo).Column("A0614_18");
            Map(x => x.tipoServicoUnidade).Column("A0614_19");
            Map(x => x.origem).Column("A0614_20");
            Map(x => x.md5).Column("A0614_21");
            // valorDesconto and operadorDesconto come last, at _22 and _23 after md5, and this
            // mapping has no totalNFE column.
            Map(x => x.valorDesconto).Column("A0614_22").Scale(2);
            Map(x => x.operadorDesconto).Column("A0614_23");
        }
    }
}
