/*
 * Maps MovimentoCaixa to table EN0609 with FluentNHibernate, one column per property.
 */
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Pdv;
using System.Runtime.InteropServices;



namespace ElneRia.Persistencia.Mapeamentos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class MovimentoCaixaMap : ClassMap<MovimentoCaixa>
    {
        public MovimentoCaixaMap()
        {
            this.Table("EN0609");
            // GeneratedBy.Assigned means NHibernate creates no key, so transacaoId must be set
            // before the object is saved.
            this.Id(x => x.transacaoId).Column("A0609_01").GeneratedBy.Assigned();
            this.Map(x => x.operador).Column("A0609_02");
            this.Map(x => x.operacao).Column("A0609_03");
            // Scale(2) declares two decimal places for valor.
            this.Map(x => x.valor).Column("A0609_04").Scale(2);
            this.Map(x => x.observacao).Column("A0609_05");
            this.Map(x => x.status).Column("A0609_06");
            this.Map(x => x.sequenciaDiaria).Column("A0609_07");
        }
    }
}
