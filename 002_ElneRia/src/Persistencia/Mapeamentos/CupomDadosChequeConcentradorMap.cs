/*
 * Maps the CupomDadosChequeConcentrador entity to table EN0665 with FluentNHibernate. The row key
 * combines the referenced cupom and a parcela, and every other property is stored in its own
 * column.
 */
using System.Runtime.InteropServices;
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Concentrador;

namespace ElneRia.Persistencia.Mapeamentos {
    [ClassInterface(ClassInterfaceType.None)]
    public class CupomDadosChequeConcentradorMap : ClassMap<CupomDadosChequeConcentrador> {
        public CupomDadosChequeConcentradorMap() {
            Table("EN0665");

            // The cupom reference spans two columns, A0665_01 and A0665_13, so the referenced
            // entity's identifier has two parts and these names follow its column order.
            CompositeId()
                .KeyReference(x => x.cupom, "A0665_01", "A0665_13")
                .KeyProperty(x => x.parcela, "A0665_02");

            Map(x => x.banco).Column("A0665_03");
            Map(x => x.agencia).Column("A0665_04");
            Map(x => x.conta).Column("A0665_05");
            Map(x => x.numero).Column("A0665_06");
            // Scale(2) gives valor two decimal places in the column type.
            Map(x => x.valor).Column("A0665_07").Scale(2);
            Map(x => x.dataEmissao).Column("A0665_08");
            Map(x => x.bomPara).Column("A0665_09");
            Map(x => x.emitenteNome).Column("A0665_10");
            Map(x => x.emitenteCpfCnpj).Column("A0665_11");
            Map(x => x.banda).Column("A0665_12");
            Map(x => x.md5).Column("A0665_14");
            Map(x => x.emitenteTelefone).Column("A0665_15");
        }
    }
}
