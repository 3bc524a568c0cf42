/*
 * Copies one cheque of a sale coupon into the concentrator model. It links the copy to its parent
 * CupomConcentrador and takes the ECF number from that parent rather than from the source cheque.
 * Identity is the parent's transacaoId, parcela and the ECF number.
 */
using ElneRia.Persistencia.Entidades.Pdv;
using System;

namespace ElneRia.Persistencia.Entidades.Concentrador
{
    public class CupomDadosChequeConcentrador
    {
        public virtual CupomConcentrador cupom { get; set; }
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

        public CupomDadosChequeConcentrador() { }

        /// <summary>
        /// Both arguments must be non-null. numeroSequencialEcf is read from the parent
        /// immediately, so the parent must already have it set; the transacaoId used by Equals is
        /// read later through the cupom reference.
        /// </summary>
        public CupomDadosChequeConcentrador(CupomConcentrador cupomConcentrador, CupomDadosCheque cupomDadosCheque)
        {
            this.cupom = cupomConcentrador;
            this.parcela = cupomDadosCheque.parcela;
            this.numeroSequencialEcf = cupomConcentrador.numeroSequencialEcf;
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
        /// none, because cupom?.transacaoId is then null and an int never equals null.
        /// </summary>
        public override bool Equals(object obj)
        {
            CupomDadosChequeConcentrador cheque = obj as CupomDadosChequeConcentrador;

            return (cheque != null && cheque.cupom != null
                && cheque.cupom.transacaoId == cupom?.transacaoId
                && cheque.parcela == parcela
                && cheque.numeroSequencialEcf == numeroSequencialEcf);
        }

        /// <summary>
        /// cupom?.transacaoId turns the sum into an int?, which is null when there is no parent and
        /// then hashes to 0. For example, transacaoId 10, parcela 1 and ECF 2 give 10 + 1 + 54 =
        /// 65.
        /// </summary>
        public override int GetHashCode()
        {
            return ((cupom?.transacaoId + parcela + (numeroSequencialEcf * 27))).GetHashCode();
        }
    }
}
