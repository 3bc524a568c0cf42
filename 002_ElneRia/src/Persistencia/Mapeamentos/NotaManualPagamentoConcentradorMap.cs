/*
 * Maps NotaManualPagamentoConcentrador onto table EN0651, one row per installment of a note, keyed
 * by that note and an installment number.
 */
namespace ElneRia.Persistencia.Mapeamentos
{
    using FluentNHibernate.Mapping;
    using ElneRia.Persistencia.Entidades.Concentrador;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public class NotaManualPagamentoConcentradorMap : ClassMap<NotaManualPagamentoConcentrador>
    {
        public NotaManualPagamentoConcentradorMap()
        {
            this.Table("EN0651");
            // The referenced note's identifier spans A0651_01 and A0651_07 in that order, matching
            // the parts of that entity's key. Parcela distinguishes the installments.
            base.CompositeId().KeyReference(x => x.notaManual, new string[] { "A0651_01", "A0651_07" }).KeyProperty(x => x.parcela, "A0651_02");
            base.Map(x => x.vencimento).Column("A0651_03");
            base.Map(x => x.valor).Column("A0651_04").Scale(2);
            base.Map(x => x.observacao).Column("A0651_05");
            base.Map(x => x.recebimento).Column("A0651_06");
            base.Map(x => x.tipo).Column("A0651_08");
        }
    }
}
