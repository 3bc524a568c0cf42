/*
 * Maps NotaManualPagamento onto table EN0615, which holds the payment rows that NotaManualMap
 * loads and cascades through its financeiro collection.
 */
namespace ElneRia.Persistencia.Mapeamentos
{
    using FluentNHibernate.Mapping;
    using ElneRia.Persistencia.Entidades.Pdv;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public class NotaManualPagamentoMap : ClassMap<NotaManualPagamento>
    {
        public NotaManualPagamentoMap()
        {
            this.Table("EN0615");
            // A0615_01 holds the parent note's key and is the same column NotaManualMap uses as
            // the collection key. Together with parcela, it identifies one installment.
            base.CompositeId().KeyReference(x => x.nota, new string[] { "A0615_01" }).KeyProperty(x => x.parcela, "A0615_02");
            base.Map(x => x.vencimento).Column("A0615_03");
            base.Map(x => x.valor).Column("A0615_04").Scale(2);
            base.Map(x => x.observacao).Column("A0615_05");
            base.Map(x => x.recebimento).Column("A0615_06");
            base.Map(x => x.tipo).Column("A0615_07");
        }
    }
}
