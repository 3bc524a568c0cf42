/*
 * Describes one line of a cupom and gives it value equality keyed on the owning cupom's
 * transacaoId and the line's ordem. Two separately loaded instances of the same row therefore
 * compare equal.
 */
using ElneRia.Persistencia.Entidades;

namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class CupomItem
    {
        public virtual Cupom cupom { get; set; }

        public virtual int ordem { get; set; }

        public virtual string referencia { get; set; }

        public virtual string descricao { get; set; }

        public virtual string unidade { get; set; }

        public virtual decimal? quantidade { get; set; }

        public virtual decimal? valorUnitario { get; set; }

        public virtual decimal? valorDesconto { get; set; }

        public virtual decimal? valorAcrescimo { get; set; }

        public virtual string tipoTributacao { get; set; }

        public virtual string cst { get; set; }

        public virtual decimal? aliquota { get; set; }

        public virtual string status { get; set; }

        public virtual string operadorCancelamento { get; set; }

        public virtual string iat { get; set; }

        public virtual int aliquotaIndice { get; set; }

        public virtual string md5 { get; set; }

        public virtual string tipoServicoUnidade { get; set; }

        public virtual string preVendaAtendente { get; set; }

        public virtual string referenciaVinculada { get; set; }

        public virtual string referenciaKit { get; set; }

        public virtual int ordemKit { get; set; }

        public virtual string operadorDesconto { get; set; }

        public virtual string operadorAcrescimo { get; set; }

        public override bool Equals(object obj)
        {
            CupomItem cupomItem = (obj as CupomItem);
            // Both sides need a cupom. A null cupom on the other item, or on this one through the
            // null-propagating comparison, returns false, even when an instance is compared with
            // itself.
            if (cupomItem != null && cupomItem.cupom != null)
            {
                return cupomItem.cupom.transacaoId == cupom?.transacaoId && cupomItem.ordem == ordem;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // With a null cupom the sum is a null int?, whose hash is 0. Otherwise transacaoId 10
            // and ordem 2 give 10 + 54 = 64, the same as transacaoId 37 and ordem 1, which Equals
            // then tells apart.
            return ((cupom?.transacaoId + (ordem * 27)).GetHashCode());
        }
    }
}
