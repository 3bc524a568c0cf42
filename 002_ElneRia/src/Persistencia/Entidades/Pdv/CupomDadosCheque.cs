/*
 * Holds the cheque data for one parcela of a Cupom, identified by the cupom's transacaoId and the
 * parcela number.
 */
using System;

namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class CupomDadosCheque
    {
        public virtual Cupom cupom { get; set; }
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

        public override bool Equals(object obj)
        {
            CupomDadosCheque cupomDadosCheque = obj as CupomDadosCheque;
            if (cupomDadosCheque != null && cupomDadosCheque.cupom != null)
            {
                // Both sides need a cupom for true. The argument's cupom is checked above, and a
                // null local cupom makes cupom?.transacaoId null, which never equals a value.
                return (cupomDadosCheque.cupom.transacaoId == cupom?.transacaoId && cupomDadosCheque.parcela == parcela);
            }
            return false;
        }

        public override int GetHashCode()
        {
            var transacaoId = cupom?.transacaoId;
            var parcel = (parcela * 27);
            // The sum is lifted to a nullable, so a missing cupom makes it null and its hash 0.
            // Otherwise transacaoId 5 with parcela 2 hashes as 5 + 54 = 59.
            return (transacaoId + parcel).GetHashCode();
        }
    }
}
