using System;

namespace ElneRia.Persistencia.Entidades.Pdv
{
    /// <summary>
    /// Fiscal transaction from a terminal. The counters are nullable, so a missing counter stays
    /// null instead of becoming zero.
    /// </summary>
    public class Transacao
    {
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

        public virtual string concentrado { get; set; }

        public virtual string concentradoAposAtualizacao { get; set; }

        public virtual string md5 { get; set; }

        public virtual int? cooCancelamento { get; set; }

        public virtual int? ccfCancelamento { get; set; }

        /// <summary>
        /// True only for an exact, case-sensitive "CF" document type; a null type gives false.
        /// </summary>
        public virtual bool TipoCupom()
        {
            return "CF".Equals(this.tipoDocumento);
        }

        /// <summary>
        /// Joins dataEmissao, as year-month-day, with the separate horaEmissao text and parses it in
        /// the invariant culture, so the result does not depend on the current one. A null or malformed hour falls back to dataEmissao alone, which keeps the date
        /// and drops the time.
        /// </summary>
        public virtual DateTime ObterDataHoraEmissao()
        {
            try
            {
                string complementoHorario = "{0} {1}";
                return DateTime.Parse(string.Format(complementoHorario, dataEmissao.ToString("yyyy-MM-dd"), horaEmissao), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return dataEmissao;
            }
        }
    }
}
