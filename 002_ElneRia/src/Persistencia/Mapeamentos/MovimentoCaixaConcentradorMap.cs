/*
 * Maps a cash movement row onto table EN0660 for NHibernate. Its key is the transacaoId together
 * with numeroSequencialEcf, so a transacaoId may repeat once for each different sequence number.
 */
using System.Runtime.InteropServices;
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Concentrador;

namespace ElneRia.Persistencia.Mapeamentos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class MovimentoCaixaConcentradorMap : ClassMap<MovimentoCaixaConcentrador>
    {
        public MovimentoCaixaConcentradorMap()
        {
            Table("EN0660");
            CompositeId()
                .KeyProperty(x => x.transacaoId, "A0660_01")
                .KeyProperty(x => x.numeroSequencialEcf, "A0660_08");

            Map(x => x.operador).Column("A0660_02");
            Map(x => x.operacao).Column("A0660_03");
            // Two decimal places are declared for the movement amount.
            Map(x => x.valor).Column("A0660_04").Scale(2);
            Map(x => x.observacao).Column("A0660_05");
            Map(x => x.status).Column("A0660_06");
            Map(x => x.sequenciaDiaria).Column("A0660_07");
        }
    }
}
