/*
 * Holds a per-ECF copy of one TransacaoPagamento installment, including the tef fields. The copy
 * constructor takes everything from the source except the ECF number, which the caller supplies. A
 * row is identified by transacaoId, parcela and numeroSequencialEcf together, so several
 * installments of one transaction on one ECF stay separate.
 */
using System;

using ElneRia.Persistencia.Entidades.Pdv;
namespace ElneRia.Persistencia.Entidades.Concentrador
{
    public class TransacaoPagamentoConcentrador
    {
        public virtual int transacaoId { get; set; }
        /// <summary>
        /// Part of the key, so two payments of one transaction on one ECF are told apart only when
        /// their parcela values differ.
        /// </summary>
        public virtual int parcela { get; set; }
        public virtual int numeroSequencialEcf { get; set; }
        public virtual int formaPagamentoId { get; set; }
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

        public TransacaoPagamentoConcentrador() { }

        public TransacaoPagamentoConcentrador(int numeroEcf, TransacaoPagamento transacaoPagamento) 
        {
            transacaoId = transacaoPagamento.transacaoId;
            parcela = transacaoPagamento.parcela;
            // Taken from the argument rather than from transacaoPagamento.
            numeroSequencialEcf = numeroEcf;
            formaPagamentoId = transacaoPagamento.formaPagamentoId;
            valor = transacaoPagamento.valor;
            vencimento = transacaoPagamento.vencimento;
            observacao = transacaoPagamento.observacao;
            status = transacaoPagamento.status;
            md5 = transacaoPagamento.md5;
            tefNsu = transacaoPagamento.tefNsu;
            tefRedeAutorizadora = transacaoPagamento.tefRedeAutorizadora;
            tefBandeira = transacaoPagamento.tefBandeira;
            tefNumeroParcelas = transacaoPagamento.tefNumeroParcelas;
            tefCodigoAutorizacao = transacaoPagamento.tefCodigoAutorizacao;
            tefCodigoControle = transacaoPagamento.tefCodigoControle;
            tefValorTaxa = transacaoPagamento.tefValorTaxa;
            tefCodigoTipoServico = transacaoPagamento.tefCodigoTipoServico;
            tefTipoTransacao = transacaoPagamento.tefTipoTransacao;
            tefTipoTroco = transacaoPagamento.tefTipoTroco;
            tefInstituicao = transacaoPagamento.tefInstituicao;
        }

        public override bool Equals(object obj)
        {
            TransacaoPagamentoConcentrador transacaoPagamentoConcentrador = obj as TransacaoPagamentoConcentrador;
            return transacaoPagamentoConcentrador != null && transacaoPagamentoConcentrador != null && (transacaoPagamentoConcentrador.transacaoId == transacaoId &&
                transacaoPagamentoConcentrador.parcela == parcela) && (transacaoPagamentoConcentrador.numeroSequencialEcf == numeroSequencialEcf);
        }

        public override int GetHashCode()
        {
            // transacaoId and parcela are added with the same weight. Example: transacaoId 10,
            // parcela 2 and ECF 1 give 10 + 2 + 27 = 39, the same as transacaoId 11 with parcela
            // 1; Equals still tells them apart.
            return (transacaoId + parcela + (numeroSequencialEcf * 27)).GetHashCode();
        }
    }
}
