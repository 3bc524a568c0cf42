/*
 * Holds a copy of a Transacao row, copied field by field. Unlike the MapaResumo, MovimentoCaixa
 * and TransacaoPagamento copies, it takes the ECF number from the source object rather than from a
 * parameter. Equality and hashing rest on id and numeroSequencialEcf only.
 */
using System;
using ElneRia.Persistencia.Entidades.Pdv;

namespace ElneRia.Persistencia.Entidades.Concentrador
{
    public class TransacaoConcentrador
    {
        /// <summary>
        /// Key together with numeroSequencialEcf; every other field is payload and has no effect on
        /// Equals or GetHashCode.
        /// </summary>
        public virtual int id { get; set; }     
        public virtual int numeroSequencialEcf { get; set; }     
        public virtual string tipoEcf { get; set; }     
        public virtual string marcaEcf { get; set; }     
        public virtual string modeloEcf { get; set; }     
        public virtual string numeroSerieEcf { get; set; }     
        public virtual string mfAdicional { get; set; }     
        public virtual string versaoSoftwareBasico { get; set; }     
        public virtual DateTime dataSoftwareBasico { get; set; }     
        public virtual string horaSoftwareBasico { get; set; }     
        public virtual int? cro { get; set; }     
        public virtual int? coo { get; set; }     
        public virtual int? gnf { get; set; }     
        public virtual DateTime dataEmissao { get; set; }     
        public virtual string horaEmissao { get; set; }     
        public virtual string tipoDocumento { get; set; }     
        public virtual int? grg { get; set; }     
        public virtual int? cdc { get; set; }     
        public virtual int? ccf { get; set; }     
        public virtual string codigoNacionalEcf { get; set; }     
        public virtual string md5 { get; set; }
        public virtual int? cooCancelamento { get; set; }
        public virtual int? ccfCancelamento { get; set; }

        public TransacaoConcentrador() { }

        public TransacaoConcentrador(Transacao transacao)
        {
            id = transacao.id;     
            // Read from the Transacao itself, so the source must already carry its ECF number.
            numeroSequencialEcf = transacao.numeroSequencialEcf;     
            tipoEcf  = transacao.tipoEcf;     
            marcaEcf  = transacao.marcaEcf;     
            modeloEcf  = transacao.modeloEcf;     
            numeroSerieEcf  = transacao.numeroSerieEcf;     
            dataSoftwareBasico = transacao.dataSoftwareBasico;     
            horaSoftwareBasico  = transacao.horaSoftwareBasico;     
            mfAdicional = transacao.mfAdicional;
            versaoSoftwareBasico = transacao.versaoSoftwareBasico;
            cro  = transacao.cro;     
            coo  = transacao.coo;     
            gnf  = transacao.gnf;     
            dataEmissao  = transacao.dataEmissao;     
            horaEmissao  = transacao.horaEmissao;     
            tipoDocumento  = transacao.tipoDocumento;     
            grg  = transacao.grg;     
            cdc  = transacao.cdc;     
            ccf  = transacao.ccf;     
            codigoNacionalEcf  = transacao.codigoNacionalEcf;     
            md5  = transacao.md5;
            cooCancelamento = transacao.cooCancelamento;
            ccfCancelamento = transacao.ccfCancelamento;
        }

        public override bool Equals(object obj)
        {
            TransacaoConcentrador transacaoConcentrador = obj as TransacaoConcentrador;
            // Null, or any object that is not a TransacaoConcentrador, yields false through the as
            // cast.
            return transacaoConcentrador != null && (transacaoConcentrador.id == this.id && transacaoConcentrador.numeroSequencialEcf == this.numeroSequencialEcf);
        }

        public override int GetHashCode()
        {
            // Example: id 100 with ECF 3 gives 100 + 81 = 181; different keys can share a sum, and
            // Equals keeps them apart.
            return (this.id + (numeroSequencialEcf * 27)).GetHashCode();
        }
    }
}
