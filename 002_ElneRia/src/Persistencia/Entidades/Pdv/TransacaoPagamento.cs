/*
 * Describes one installment of a transaction's payments and refers to the transaction by its plain
 * transacaoId. Instances compare by transacaoId plus parcela.
 */
using System;

namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class TransacaoPagamento
    {
        public virtual int transacaoId { get; set; }

        public virtual int parcela { get; set; }

        public virtual int formaPagamentoId { get; set; }

        /// <summary>
        /// Nullable, so an absent amount is not read as zero.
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

        /// <summary>
        /// Unlike CupomPagamento, no parent object is involved, so any two instances with matching
        /// transacaoId and parcela are equal, including an instance compared with itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            TransacaoPagamento transacaoPagamento = (obj as TransacaoPagamento);
            if (transacaoPagamento != null)
            {
                return transacaoPagamento.transacaoId == transacaoId
                     && transacaoPagamento.parcela == parcela;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // transacaoId 5 and parcela 3 give 5 + 81 = 86, the same as transacaoId 32 and parcela
            // 2; Equals separates such collisions.
            return (transacaoId + (parcela * 27)).GetHashCode();
        }
    }
}
