/*
 * Holds one summary record keyed by transacaoId. It stores the starting and ending fiscal and
 * non-fiscal coo counters and the starting and ending gt, plus crz. It also keeps ICMS and ISS
 * totals for cancellation, surcharge, discount, exempt, non-incident and tax-substitution amounts,
 * and the emission date, time and type. It has no logic. Each entry in mapaResumoAliquotas points
 * back here and takes its identity from this transacaoId plus its own indiceAliquota.
 */
using System;
using System.Collections.Generic;

namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class MapaResumo
    {
        public virtual int transacaoId { get; set; }
        /// <summary>
        /// Counters and totals are nullable, so each may be absent and readers must handle null.
        /// </summary>
        public virtual int? cooFiscalInicial { get; set; }
        public virtual int? cooFiscalFinal { get; set; }
        public virtual decimal? gtInicial { get; set; }
        public virtual decimal? gtFinal { get; set; }
        public virtual int? crz { get; set; }
        public virtual decimal? icmsCancelamento { get; set; }
        public virtual decimal? icmsAcrescimo { get; set; }
        public virtual decimal? icmsDesconto { get; set; }
        public virtual decimal? icmsIsento { get; set; }
        public virtual decimal? icmsNaoIncidente { get; set; }
        public virtual decimal? icmsSubstituicaoTributaria { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an unset value is DateTime.MinValue, while the matching time
        /// is kept apart as text in reducaoHoraEmissao.
        /// </summary>
        public virtual DateTime reducaoDataEmissao { get; set; }
        public virtual string reducaoHoraEmissao { get; set; }
        public virtual decimal? totalBruto { get; set; }
        public virtual int? reducacaoCoo { get; set; }
        public virtual string reducacaoTipoEmissao { get; set; }
        public virtual string md5 { get; set; }
        public virtual decimal? issCancelamento { get; set; }
        public virtual decimal? issAcrescimo { get; set; }
        public virtual decimal? issDesconto { get; set; }
        public virtual decimal? issIsento { get; set; }
        public virtual decimal? issNaoIncidente { get; set; }
        public virtual decimal? issSubstituicaoTributaria { get; set; }
        public virtual int? cooNaoFiscalInicial { get; set; }
        public virtual int? cooNaoFiscalFinal { get; set; }
        public virtual int? cooPrimeiroComprovanteNaoFiscal { get; set; }
        public virtual IList<MapaResumoAliquotas> mapaResumoAliquotas { get; set; }
    }
}
