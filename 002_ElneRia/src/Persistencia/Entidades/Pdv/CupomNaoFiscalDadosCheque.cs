/*
 * Holds one cheque installment of a non-fiscal receipt, with bank, account, number, amount, dates,
 * issuer data, banda and md5. Identity is composite: two cheques match when their receipts share a
 * transacaoId and their parcela values are equal. The hash uses those same two values, so equal
 * cheques hash alike.
 */
using System;

namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class CupomNaoFiscalDadosCheque
    {
        public virtual CupomNaoFiscal cupomNaoFiscal { get; set; }
        public virtual int parcela { get; set; }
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

        /// <summary>
        /// Returns false when the other cheque's receipt is null, and also when only this one's is
        /// null, since comparing an int with a null int? is false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            CupomNaoFiscalDadosCheque dadosCheque = obj as CupomNaoFiscalDadosCheque;
            return (dadosCheque != null) && (dadosCheque.cupomNaoFiscal == null ? false : (dadosCheque.cupomNaoFiscal.transacaoId == this.cupomNaoFiscal?.transacaoId && dadosCheque.parcela == this.parcela));
        }

        public override int GetHashCode()
        {
            // With no receipt, vendaId is null, the lifted sum is null and the hash is 0. Example:
            // transacaoId 10 and parcela 2 give 10 + 54 = 64.
            int? vendaId = this.cupomNaoFiscal?.transacaoId;
            int? parcela = this.parcela * 27;

            return (vendaId + parcela).GetHashCode();
        }
    }
}
