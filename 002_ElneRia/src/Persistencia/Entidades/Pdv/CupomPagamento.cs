/*
 * Describes one payment installment of a cupom, including card-transaction fields, and defines
 * equality by the owning cupom's transacaoId plus parcela.
 */
using ElneRia.Persistencia.Entidades;
using System;

namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class CupomPagamento
    {
        public virtual Cupom cupom { get; set; }

        public virtual int parcela { get; set; }

        public virtual int formaPagamentoId { get; set; }

        /// <summary>
        /// Nullable, so a missing amount stays distinct from zero.
        /// </summary>
        public virtual decimal? valor { get; set; }

        public virtual DateTime vencimento { get; set; }

        public virtual string observacao { get; set; }

        public virtual string status { get; set; }

        public virtual string md5 { get; set; }

        public virtual string tefNsu { get; set; }

        public virtual string tefRedeAutorizadora { get; set; }

        public virtual string tefBandeira { get; set; }

        public virtual int? tefNumeroParcelas { get; set; }

        public virtual string tefCodigoAutorizacao { get; set; }

        public virtual string tefCodigoControle { get; set; }

        public virtual decimal? tefValorTaxa { get; set; }

        public virtual int? tefCodigoTipoServico { get; set; }

        public virtual string tefTipoTransacao { get; set; }

        public virtual string tefTipoTroco { get; set; }

        public virtual string tefInstituicao { get; set; }

        public override bool Equals(object obj)
        {
            CupomPagamento cupomPagamento = (obj as CupomPagamento);
            // Returns false whenever either side has no cupom, since cupom?.transacaoId is then
            // null and an int never equals null.
            if (cupomPagamento != null && cupomPagamento.cupom != null)
            {
                return cupomPagamento.cupom.transacaoId == cupom?.transacaoId && cupomPagamento.parcela == parcela;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Computes transacaoId + parcela × 27, so transacaoId 5 and parcela 3 give 86; a null
            // cupom makes the whole sum null and the hash 0.
            return ((cupom?.transacaoId + (parcela * 27)).GetHashCode());
        }
    }
}
