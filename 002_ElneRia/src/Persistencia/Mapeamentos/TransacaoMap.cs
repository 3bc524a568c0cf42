/*
 * Maps Transacao to table EN0605 through FluentNHibernate, binding each listed property to one
 * column of that table with id as the key.
 */
using System.Runtime.InteropServices;



using FluentNHibernate.Mapping;

using ElneRia.Persistencia.Entidades.Pdv;

namespace ElneRia.Persistencia.Mapeamentos
{
    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM clients
    /// reach this type only through interfaces it implements or by late binding.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class TransacaoMap : ClassMap<Transacao>
    {
        public TransacaoMap()
        {
            this.Table("EN0605");
            // The key is assigned by the application rather than generated, so id must hold a
            // unique value before a save.
            this.Id(x => x.id).Column("A0605_01").GeneratedBy.Assigned();
            this.Map(x => x.tipoEcf).Column("A0605_02");
            this.Map(x => x.marcaEcf).Column("A0605_03");
            this.Map(x => x.modeloEcf).Column("A0605_04");
            this.Map(x => x.numeroSerieEcf).Column("A0605_05");
            this.Map(x => x.mfAdicional).Column("A0605_06");
            this.Map(x => x.versaoSoftwareBasico).Column("A0605_07");
            this.Map(x => x.dataSoftwareBasico).Column("A0605_08");
            this.Map(x => x.horaSoftwareBasico).Column("A0605_09");
            // Map calls without type options leave each column's type to NHibernate, which infers
            // it from the property type.
            this.Map(x => x.numeroSequencialEcf).Column("A0605_10");
            this.Map(x => x.cro).Column("A0605_11");
            this.Map(x => x.coo).Column("A0605_12");
            this.Map(x => x.gnf).Column("A0605_13");
            this.Map(x => x.dataEmissao).Column("A0605_14");
            this.Map(x => x.horaEmissao).Column("A0605_15");
            this.Map(x => x.tipoDocumento).Column("A0605_16");
            this.Map(x => x.grg).Column("A0605_17");
            this.Map(x => x.cdc).Column("A0605_18");
            this.Map(x => x.ccf).Column("A0605_19");
            this.Map(x => x.codigoNacionalEcf).Column("A0605_20");
            this.Map(x => x.md5).Column("A0605_21");
            this.Map(x => x.cooCancelamento).Column("A0605_22");
            this.Map(x => x.concentrado).Column("A0605_23");
            this.Map(x => x.concentradoAposAtualizacao).Column("A0605_24");
            this.Map(x => x.ccfCancelamento).Column("A0605_25");
            
        }
    }
}
