/*
 * Maps CupomNaoFiscalDadosCheque to table EN0625, the same table and column layout as
 * CupomDadosChequeMap, but the key reference goes to cupomNaoFiscal.
 */
using System.Runtime.InteropServices;
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Pdv;

namespace ElneRia.Persistencia.Mapeamentos {
    [ClassInterface(ClassInterfaceType.None)]
    public class CupomNaoFiscalDadosChequeMap : ClassMap<CupomNaoFiscalDadosCheque> {
        public CupomNaoFiscalDadosChequeMap() {
            Table("EN0625");

            // cupomNaoFiscal fills the single column A0625_01, the same column CupomDadosChequeMap
            // uses for cupom; together with parcela in A0625_02 it forms the row key.
            CompositeId()
                .KeyReference(x => x.cupomNaoFiscal, "A0625_01")
                .KeyProperty(x => x.parcela, "A0625_02");

            Map(x => x.banco).Column("A0625_03");
            Map(x => x.agencia).Column("A0625_04");
            Map(x => x.conta).Column("A0625_05");
            Map(x => x.numero).Column("A0625_06");
            // valor keeps two decimals.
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
