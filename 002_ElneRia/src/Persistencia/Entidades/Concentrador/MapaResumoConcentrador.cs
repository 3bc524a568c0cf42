/*
 * Holds a per-ECF copy of a MapaResumo record and its rate rows. The copy constructor takes every
 * value from the source except the ECF number, which the caller passes in. It then rebuilds each
 * MapaResumoAliquotas as a MapaResumoAliquotasConcentrador that points back to this object.
 * Identity is the pair transacaoId and numeroSequencialEcf, so the same transaction read from two
 * ECFs gives two distinct objects.
 */
using System;
using System.Collections.Generic;
using ElneRia.Persistencia.Entidades.Pdv;

namespace ElneRia.Persistencia.Entidades.Concentrador
{
    public class MapaResumoConcentrador
    {
        /// <summary>
        /// Together with numeroSequencialEcf this forms the key that Equals and GetHashCode use; no
        /// other field affects identity.
        /// </summary>
        public virtual int transacaoId { get; set; }
        public virtual int numeroSequencialEcf { get; set; }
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
        /// <summary>
        /// Null when built from a MapaResumo whose mapaResumoAliquotas was null, and empty when
        /// that list was empty; each entry holds a back reference to this object.
        /// </summary>
        public virtual IList<MapaResumoAliquotasConcentrador> aliquotas { get; set; }

        /// <summary>
        /// Leaves every field at its default, including a null aliquotas list.
        /// </summary>
        public MapaResumoConcentrador() { }

        public MapaResumoConcentrador(int numeroEcf, MapaResumo mapaResumo)
        {
            this.transacaoId = mapaResumo.transacaoId;
            // The ECF number comes from the argument, not from mapaResumo, so the caller decides
            // which ECF this copy belongs to.
            this.numeroSequencialEcf = numeroEcf;
            this.cooFiscalInicial = mapaResumo.cooFiscalInicial;
            this.cooFiscalFinal = mapaResumo.cooFiscalFinal;
            this.gtInicial = mapaResumo.gtInicial;
            this.gtFinal = mapaResumo.gtFinal;
            this.crz = mapaResumo.crz;
            this.icmsCancelamento = mapaResumo.icmsCancelamento;
            this.icmsAcrescimo = mapaResumo.icmsAcrescimo;
            this.icmsDesconto = mapaResumo.icmsDesconto;
            this.icmsIsento = mapaResumo.icmsIsento;
            this.icmsNaoIncidente = mapaResumo.icmsNaoIncidente;
            this.icmsSubstituicaoTributaria = mapaResumo.icmsSubstituicaoTributaria;
            this.reducaoDataEmissao = mapaResumo.reducaoDataEmissao;
            this.reducaoHoraEmissao = mapaResumo.reducaoHoraEmissao;
            this.totalBruto = mapaResumo.totalBruto;
            this.reducacaoCoo = mapaResumo.reducacaoCoo;
            this.reducacaoTipoEmissao = mapaResumo.reducacaoTipoEmissao;
            this.md5 = mapaResumo.md5;
            this.issCancelamento = mapaResumo.issCancelamento;
            this.issAcrescimo = mapaResumo.issAcrescimo;
            this.issDesconto = mapaResumo.issDesconto;
            this.issIsento = mapaResumo.issIsento;
            this.issNaoIncidente = mapaResumo.issNaoIncidente;
            this.issSubstituicaoTributaria = mapaResumo.issSubstituicaoTributaria;
            this.cooNaoFiscalInicial = mapaResumo.cooNaoFiscalInicial;
            this.cooNaoFiscalFinal = mapaResumo.cooNaoFiscalFinal;
            this.cooPrimeiroComprovanteNaoFiscal = mapaResumo.cooPrimeiroComprovanteNaoFiscal;
            if (mapaResumo.mapaResumoAliquotas != null)
            {
                this.aliquotas = new List<MapaResumoAliquotasConcentrador>();
                foreach (MapaResumoAliquotas mapaResumoAliquotas in mapaResumo.mapaResumoAliquotas)
                {
                    // Passing this gives each child the parent's key, which the child's Equals and
                    // GetHashCode read; the key fields are assigned above, before this loop runs.
                    this.aliquotas.Add(new MapaResumoAliquotasConcentrador(this, mapaResumoAliquotas));
                }
            }
        }

        public override bool Equals(object obj)
        {
            // Null, or an object of any other type, becomes null through the as cast, so the
            // result is false.
            MapaResumoConcentrador mapaResumoConcentrador = obj as MapaResumoConcentrador;
            return mapaResumoConcentrador != null && (mapaResumoConcentrador.transacaoId == this.transacaoId) &&
                (mapaResumoConcentrador.numeroSequencialEcf == this.numeroSequencialEcf);
        }

        public override int GetHashCode()
        {
            // Example: transacaoId 10 with ECF 1 gives 10 + 27 = 37, and so do transacaoId 37 with
            // ECF 0; such collisions are allowed because Equals compares both fields separately.
            return (transacaoId + (numeroSequencialEcf * 27)).GetHashCode();
        }

    }
}
