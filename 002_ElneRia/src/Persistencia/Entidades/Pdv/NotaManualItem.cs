/*
 * Holds one line of a manual note. It stores the product reference and description, unit, quantity
 * and unit price, tax type, rates, cfop and cst, and IPI values. It also keeps a linked reference,
 * status, movement date, origin, md5, a discount with its operator and totalNFE. Its only logic is
 * identity, which pairs the parent note's transacaoId with the line's ordem, the same
 * composite-key pattern the cheque and rate-line entities use.
 */
using System;

namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class NotaManualItem
    {
        public virtual NotaManual nota { get; set; }
        public virtual int ordem { get; set; }
        public virtual String referencia { get; set; }
        public virtual String descricao { get; set; }
        public virtual String unidade { get; set; }
        public virtual decimal? quantidade { get; set; }
        public virtual decimal? valorUnitario { get; set; }
        public virtual String tipoTributacao { get; set; }
        public virtual decimal? aliquota { get; set; }
        /// <summary>
        /// A non-nullable int, so an unset cfop reads as 0.
        /// </summary>
        public virtual int cfop { get; set; }
        public virtual String cst { get; set; }
        public virtual decimal? aliquotaIPI { get; set; }
        public virtual decimal? valorIPI { get; set; }
        public virtual decimal? baseCalculoIcms { get; set; }
        public virtual String referenciaVinculada { get; set; }
        public virtual String status { get; set; }
        public virtual DateTime dataMovimentacao { get; set; }
        public virtual String tipo { get; set; }
        public virtual String tipoServicoUnidade { get; set; }
        public virtual String origem { get; set; }
        public virtual String md5 { get; set; }
        public virtual decimal? valorDesconto { get; set; }
        public virtual decimal? totalNFE { get; set; }
        public virtual String operadorDesconto { get; set; }

        public override bool Equals(object obj)
        {
            NotaManualItem item = obj as NotaManualItem;
            // Returns false when the other item's note is null, and also when only this note is
            // null, because comparing an int with a null int? is false.
            return (item != null) && (item.nota == null ? false : (item.nota.transacaoId == this.nota?.transacaoId && item.ordem == this.ordem));
        }

        public override int GetHashCode()
        {
            // Example: transacaoId 7 and ordem 1 give 7 + 27 = 34. With no note the lifted sum is
            // null and the hash is 0.
            int? vendaId = nota?.transacaoId;
            int? ordem = this.ordem * 27;

            return (vendaId + ordem).GetHashCode();
        }
    }
}
