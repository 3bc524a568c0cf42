/*
 * Maps RegistroMD5 onto table EN0629 and stores one md5 for each combination of record type, table
 * key and sequence number.
 */
namespace ElneRia.Persistencia.Mapeamentos
{
    using FluentNHibernate.Mapping;
    using ElneRia.Persistencia.Entidades.Pdv;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public class RegistroMD5Map : ClassMap<RegistroMD5>
    {
        public RegistroMD5Map()
        {
            this.Table("EN0629");
            // Column A0629_04, not A0629_03, carries the third key part.
            base.CompositeId().KeyProperty(x => x.tipoRegistro, "A0629_01").KeyProperty(x => x.chaveTabela, "A0629_02").KeyProperty(x => x.numeroSequencialEcf, "A0629_04");
            base.Map(x => x.md5).Column("A0629_03");
        }
    }
}
