/*
 * Holds one installment of a NotaManual, identified by the note's transacaoId and parcela, with
 * the same null handling as CupomDadosCheque.
 */
using System;

namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class NotaManualPagamento
    {
        public virtual NotaManual nota { get; set; }
        public virtual int parcela { get; set; }
        public virtual DateTime vencimento { get; set; }
        public virtual decimal? valor { get; set; }
        public virtual string observacao { get; set; }
        public virtual DateTime recebimento { get; set; }
        public virtual string tipo { get; set; }


        public override bool Equals(object obj)        
        {
            NotaManualPagamento notaManual = obj as NotaManualPagamento;
            if (notaManual != null && notaManual.nota != null)
            {
                // A null local nota makes nota?.transacaoId null, so the comparison is false.
                return (notaManual.nota.transacaoId == nota?.transacaoId && notaManual.parcela == parcela);
            }
            return false;
        }

        public override int GetHashCode()
        {
            var transacaoId = nota?.transacaoId;
            var parcel = (parcela * 27);
            // The sum is a lifted nullable: a null nota hashes to 0, while transacaoId 8 with
            // parcela 1 gives 8 + 27 = 35.
            return (transacaoId + parcel).GetHashCode();
        }
    }
}
