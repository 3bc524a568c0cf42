/*
 * Copies one payment installment of a sale coupon into the concentrator model, including its
 * tef-prefixed fields. The copy is linked to its parent CupomConcentrador and carries that
 * parent's ECF number. Identity is the parent's transacaoId, parcela and the ECF number, so two
 * installments of one coupon with the same parcela compare equal.
 */
using ElneRia.Persistencia.Entidades.Pdv;
using System;

namespace ElneRia.Persistencia.Entidades.Concentrador
{
    public class CupomPagamentoConcentrador
    {
        public virtual CupomConcentrador cupom { get; set; }
        /// <summary>
        /// Installment number within the coupon; part of the key with the parent's transacaoId and
        /// numeroSequencialEcf.
        /// </summary>
        public virtual int parcela { get; set; }
        public virtual int numeroSequencialEcf { get; set; }
        public virtual int formaPagamentoId { get; set; }
        /// <summary>
        /// May be null, and is copied without any check or rounding.
        /// </summary>
        public virtual decimal? valor { get; set; }
        /// <summary>
        /// Not nullable, so a payment built with the parameterless constructor and never assigned
        /// holds DateTime.MinValue.
        /// </summary>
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

        public CupomPagamentoConcentrador() { }

        /// <summary>
        /// Both arguments must be non-null. The ECF number comes from the parent immediately, while
        /// the transacaoId used by Equals is read later through the cupom reference.
        /// </summary>
        public CupomPagamentoConcentrador(CupomConcentrador cupomConcentrador, CupomPagamento cupomPagamento)
        {
            this.cupom = cupomConcentrador;
            this.parcela = cupomPagamento.parcela;
            this.numeroSequencialEcf = cupomConcentrador.numeroSequencialEcf;
            this.formaPagamentoId = cupomPagamento.formaPagamentoId;
            this.valor = cupomPagamento.valor;
            this.vencimento = cupomPagamento.vencimento;
            this.observacao = cupomPagamento.observacao;
            this.status = cupomPagamento.status;
            this.md5 = cupomPagamento.md5;
            this.tefNsu = cupomPagamento.tefNsu;
            this.tefRedeAutorizadora = cupomPagamento.tefRedeAutorizadora;
            this.tefBandeira = cupomPagamento.tefBandeira;
            this.tefNumeroParcelas = cupomPagamento.tefNumeroParcelas;
            this.tefCodigoAutorizacao = cupomPagamento.tefCodigoAutorizacao;
            this.tefCodigoControle = cupomPagamento.tefCodigoControle;
            this.tefValorTaxa = cupomPagamento.tefValorTaxa;
            this.tefCodigoTipoServico = cupomPagamento.tefCodigoTipoServico;
            this.tefTipoTransacao = cupomPagamento.tefTipoTransacao;
            this.tefTipoTroco = cupomPagamento.tefTipoTroco;
            this.tefInstituicao = cupomPagamento.tefInstituicao;
        }

        /// <summary>
        /// Gives false when either side has no parent. With a null cupom here, cupom?.transacaoId
        /// is null and never equals the other side's int.
        /// </summary>
        public override bool Equals(object obj)
        {
            CupomPagamentoConcentrador cupomPagamento = obj as CupomPagamentoConcentrador;

            return (cupomPagamento != null && cupomPagamento.cupom != null
                && cupomPagamento.cupom.transacaoId == cupom?.transacaoId
                && cupomPagamento.parcela == parcela
                && cupomPagamento.numeroSequencialEcf == numeroSequencialEcf);
        }

        /// <summary>
        /// For example, transacaoId 10, parcela 2 and ECF 3 give 10 + 2 + 81 = 93. With no parent
        /// the nullable sum is null and hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return ((cupom?.transacaoId + parcela + (numeroSequencialEcf * 27))).GetHashCode();
        }
    }
}
