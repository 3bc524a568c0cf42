/*
 * Maps a transaction record onto table EN0654 for NHibernate. A row is identified by id together
 * with numeroSequencialEcf. Every other column is a plain value, with no associations, cascades or
 * generated values.
 */
using System.Runtime.InteropServices;
using FluentNHibernate.Mapping;
using ElneRia.Persistencia.Entidades.Concentrador;

namespace ElneRia.Persistencia.Mapeamentos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class TransacaoConcentradorMap : ClassMap<TransacaoConcentrador>
    {
        public TransacaoConcentradorMap()
        {
            Table("EN0654");
            // Neither key part is generated, so both must be set before saving. Two rows may share
            // the same id as long as their numeroSequencialEcf differs.
            CompositeId()
                .KeyProperty(x => x.id, "A0654_01")
                .KeyProperty(x => x.numeroSequencialEcf, "A0654_10");

            Map(x => x.tipoEcf).Column("A0654_02");
            Map(x => x.marcaEcf).Column("A0654_03");
            Map(x => x.modeloEcf).Column("A0654_04");
            Map(x => x.numeroSerieEcf).Column("A0654_05");
            Map(x => x.mfAdicional).Column("A0654_06");
            Map(x => x.versaoSoftwareBasico).Column("A0654_07");
            Map(x => x.dataSoftwareBasico).Column("A0654_08");
            Map(x => x.horaSoftwareBasico).Column("A0654_09");            
            // Column A0654_10 is already used as part of the key, which is why the plain columns
            // jump from _09 to _11.
            Map(x => x.cro).Column("A0654_11");
            Map(x => x.coo).Column("A0654_12");
            Map(x => x.gnf).Column("A0654_13");
            Map(x => x.dataEmissao).Column("A0654_14");
            Map(x => x.horaEmissao).Column("A0654_15");
            Map(x => x.tipoDocumento).Column("A0654_16");
            Map(x => x.grg).Column("A0654_17");
            Map(x => x.cdc).Column("A0654_18");
            Map(x => x.ccf).Column("A0654_19");
            Map(x => x.codigoNacionalEcf).Column("A0654_20");
            Map(x => x.md5).Column("A0654_21");
            Map(x => x.cooCancelamento).Column("A0654_22");
            Map(x => x.ccfCancelamento).Column("A0654_23");
        }
    }
}
