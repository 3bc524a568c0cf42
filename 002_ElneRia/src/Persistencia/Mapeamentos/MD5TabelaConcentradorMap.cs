/*
 * Maps MD5TabelaConcentrador to table EN0678 with a three-part key of tipoRegistro, chaveTabela
 * and numeroEcf, plus one md5 value column.
 */
using System.Runtime.InteropServices;
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Pdv;

namespace ElneRia.Persistencia.Mapeamentos {
    [ClassInterface(ClassInterfaceType.None)]
    public class MD5TabelaConcentradorMap : ClassMap<MD5TabelaConcentrador> {
        public MD5TabelaConcentradorMap() {
            Table("EN0678");

            // The key columns are _01, _02 and _04; md5 takes _03, between them.
            CompositeId()
                .KeyProperty(x => x.tipoRegistro, "A0678_01")
                .KeyProperty(x => x.chaveTabela, "A0678_02")
                .KeyProperty(x => x.numeroEcf, "A0678_04");

            Map(x => x.md5).Column("A0678_03");
        }
    }
}
