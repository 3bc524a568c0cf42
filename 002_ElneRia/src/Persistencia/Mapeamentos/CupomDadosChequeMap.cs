/*
 * Maps CupomDadosCheque to table EN0625 with FluentNHibernate, keyed by the referenced cupom
 * together with a parcela, with each other property in its own column.
 */
using System.Runtime.InteropServices;
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Pdv;

namespace ElneRia.Persistencia.Mapeamentos {
    [ClassInterface(ClassInterfaceType.None)]
    public class CupomDadosChequeMap : ClassMap<CupomDadosCheque> {
        public CupomDadosChequeMap() {
            Table("EN0625");

            // Unlike the EN0665 mappings, the cupom reference here takes a single column, so md5
            // and emitenteTelefone sit at _13 and _14.
            CompositeId()
                .KeyReference(x => x.cupom, "A0625_01")
                .KeyProperty(x => x.parcela, "A0625_02");

            Map(x => x.banco).Column("A0625_03");
            Map(x => x.agencia).Column("A0625_04");
            Map(x => x.conta).Column("A0625_05");
            Map(x => x.numero).Column("A0625_06");
            // valor is declared with two decimal places.
            Map(x => x.valor).Column("A0625_07").Scale(2);
            Map(x => x.dataEmissao).Column("A0625_08");
            Map(x => x.bomPara).Column("A0625_09");
            Map(x => x.emitenteNome).Column("A0625_10");
            Map(x => x.emitenteCpfCnpj).Column("A0625_11");
            Map(x => x.banda).Column("A0625_12");
            Map(x => x.md5).Column("A0625_13");
            Map(x => x.emitenteTelefone).Column("A0625_14");
        }
    }
}
