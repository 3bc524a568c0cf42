/*
 * Maps RegistroMD5Concentrador onto table EN0678, laid out like RegistroMD5Map's EN0629: a
 * three-part key and one md5 column.
 */
namespace ElneRia.Persistencia.Mapeamentos
{
    using FluentNHibernate.Mapping;
    using ElneRia.Persistencia.Entidades.Concentrador;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public class RegistroMD5ConcentradorMap : ClassMap<RegistroMD5Concentrador>
    {
        public RegistroMD5ConcentradorMap()
        {
            this.Table("EN0678");
            // The third key part sits in A0678_04, after md5's A0678_03.
            base.CompositeId().KeyProperty(x => x.tipoRegistro, "A0678_01").KeyProperty(x => x.chaveTabela, "A0678_02").KeyProperty(x => x.numeroSequencialEcf, "A0678_04");
            base.Map(x => x.md5).Column("A0678_03");
        }
    }
}
