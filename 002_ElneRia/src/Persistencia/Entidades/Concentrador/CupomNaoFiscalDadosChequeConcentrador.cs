/*
 * Copies one cheque of a non-fiscal coupon into the concentrator model, linked to its parent
 * CupomNaoFiscalConcentrador and stamped with that parent's ECF number. It matches the fiscal
 * cheque class field for field; the only difference is the parent type. Identity is the parent's
 * transacaoId, parcela and the ECF number.
 */
using ElneRia.Persistencia.Entidades.Pdv;
using System;

namespace ElneRia.Persistencia.Entidades.Concentrador
{
    public class CupomNaoFiscalDadosChequeConcentrador
    {
        public virtual CupomNaoFiscalConcentrador cupomNaoFiscal { get; set; }
        public virtual int parcela { get; set; }
        public virtual int numeroSequencialEcf { get; set; }
        public virtual string banco { get; set; }
        public virtual string agencia { get; set; }
        public virtual string conta { get; set; }
        public virtual string numero { get; set; }
        public virtual decimal valor { get; set; }
        public virtual DateTime dataEmissao { get; set; }
        public virtual DateTime bomPara { get; set; }
        public virtual string emitenteNome { get; set; }
        public virtual string emitenteCpfCnpj { get; set; }
        public virtual string banda { get; set; }
        public virtual string md5 { get; set; }
        public virtual string emitenteTelefone { get; set; }

        public CupomNaoFiscalDadosChequeConcentrador() { }

        /// <summary>
        /// Both arguments must be non-null. The ECF number is read from the parent immediately, so
        /// the parent must have it set before any cheque is built.
        /// </summary>
        public CupomNaoFiscalDadosChequeConcentrador(CupomNaoFiscalConcentrador cupomNaoFiscalConcentrador, CupomNaoFiscalDadosCheque cupomDadosCheque)
        {
            this.cupomNaoFiscal = cupomNaoFiscalConcentrador;
            this.parcela = cupomDadosCheque.parcela;
            this.numeroSequencialEcf = cupomNaoFiscalConcentrador.numeroSequencialEcf;
            this.banco = cupomDadosCheque.banco;
            this.agencia = cupomDadosCheque.agencia;
            this.conta = cupomDadosCheque.conta;
            this.numero = cupomDadosCheque.numero;
            this.valor = cupomDadosCheque.valor;
            this.dataEmissao = cupomDadosCheque.dataEmissao;
            this.bomPara = cupomDadosCheque.bomPara;
            this.emitenteNome = cupomDadosCheque.emitenteNome;
            this.emitenteCpfCnpj = cupomDadosCheque.emitenteCpfCnpj;
            this.banda = cupomDadosCheque.banda;
            this.md5 = cupomDadosCheque.md5;
            this.emitenteTelefone = cupomDadosCheque.emitenteTelefone;
        }

        /// <summary>
        /// Gives false when the other cheque has no parent. It also gives false when this one has
        /// none, since cupomNaoFiscal?.transacaoId is then null and never equals an int.
        /// </summary>
        public override bool Equals(object obj)
        {
            CupomNaoFiscalDadosChequeConcentrador cheque = obj as CupomNaoFiscalDadosChequeConcentrador;

            return (cheque != null && cheque.cupomNaoFiscal != null
                && cheque.cupomNaoFiscal.transacaoId == cupomNaoFiscal?.transacaoId
                && cheque.parcela == parcela
                && cheque.numeroSequencialEcf == numeroSequencialEcf);
        }

        /// <summary>
        /// The null-conditional access makes the sum an int?, which hashes to 0 when there is no
        /// parent. For example, transacaoId 10, parcela 1 and ECF 2 give 10 + 1 + 54 = 65.
        /// </summary>
        public override int GetHashCode()
        {
            return ((cupomNaoFiscal?.transacaoId + parcela + (numeroSequencialEcf * 27))).GetHashCode();
        }
    }
}
