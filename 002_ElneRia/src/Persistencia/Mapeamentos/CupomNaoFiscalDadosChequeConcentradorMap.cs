/*
 * Maps CupomNaoFiscalDadosChequeConcentrador to table EN0665, the same table and column layout as
 * CupomDadosChequeConcentradorMap. The only difference is that the key reference points to
 * cupomNaoFiscal instead of cupom.
 */
using System.Runtime.InteropServices;
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Concentrador;

namespace ElneRia.Persistencia.Mapeamentos {
    [ClassInterface(ClassInterfaceType.None)]
    public class CupomNaoFiscalDadosChequeConcentradorMap : ClassMap<CupomNaoFiscalDadosChequeConcentrador> {
        public CupomNaoFiscalDadosChequeConcentradorMap() {
            Table("EN0665");

            // Both mappings put their reference in A0665_01 and A0665_13, and nothing in either
            // mapping marks whether a row belongs to a cupom or a cupomNaoFiscal.
            CompositeId()
                .KeyReference(x => x.cupomNaoFiscal, "A0665_01", "A0665_13")
                .KeyProperty(x => x.parcela, "A0665_02");

            Map(x => x.banco).Column("A0665_03");
            Map(x => x.agencia).Column("A0665_04");
            Map(x => x.conta).Column("A0665_05");
            Map(x => x.numero).Column("A0665_06");
            // Two decimal places for valor.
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
