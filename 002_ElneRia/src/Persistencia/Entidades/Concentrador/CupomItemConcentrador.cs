/*
 * Copies one line item of a sale coupon into the concentrator model, keeping a reference to the
 * parent CupomConcentrador and repeating the parent's ECF number. Equality and hashing use the
 * parent's transacaoId, the item's ordem and the ECF number. Two items of the same coupon that
 * share an ordem therefore compare equal and would collapse into one entry in a set or dictionary.
 */
using ElneRia.Persistencia.Entidades.Pdv;

namespace ElneRia.Persistencia.Entidades.Concentrador
{
    public class CupomItemConcentrador
    {
        public virtual CupomConcentrador cupom { get; set; }
        /// <summary>
        /// Position of the item within its coupon; part of the key together with the parent's
        /// transacaoId and numeroSequencialEcf.
        /// </summary>
        public virtual int ordem { get; set; }
        public virtual int numeroSequencialEcf { get; set; }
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

        public CupomItemConcentrador() { }

        /// <summary>
        /// Both arguments must be non-null. The ECF number is copied from the parent now, while the
        /// transacaoId used by Equals is read through the cupom reference each time, so it follows
        /// any later change to the parent.
        /// </summary>
        public CupomItemConcentrador(CupomConcentrador cupomConcentrador, CupomItem cupomItem)
        {
            this.ordem = cupomItem.ordem;
            this.numeroSequencialEcf = cupomConcentrador.numeroSequencialEcf;
            this.cupom = cupomConcentrador;
            this.referencia = cupomItem.referencia;
            this.descricao = cupomItem.descricao;
            this.unidade = cupomItem.unidade;
            this.quantidade = cupomItem.quantidade;
            this.valorUnitario = cupomItem.valorUnitario;
            this.valorDesconto = cupomItem.valorDesconto;
            this.valorAcrescimo = cupomItem.valorAcrescimo;
            this.tipoTributacao = cupomItem.tipoTributacao;
            this.cst = cupomItem.cst;
            this.aliquota = cupomItem.aliquota;
            this.status = cupomItem.status;
            this.operadorCancelamento = cupomItem.operadorCancelamento;
            this.iat = cupomItem.iat;
            this.aliquotaIndice = cupomItem.aliquotaIndice;
            this.md5 = cupomItem.md5;
            this.tipoServicoUnidade = cupomItem.tipoServicoUnidade;
            this.preVendaAtendente = cupomItem.preVendaAtendente;
            this.referenciaVinculada = cupomItem.referenciaVinculada;
            this.referenciaKit = cupomItem.referenciaKit;
            this.ordemKit = cupomItem.ordemKit;
            this.operadorDesconto = cupomItem.operadorDesconto;
            this.operadorAcrescimo = cupomItem.operadorAcrescimo;
        }

        /// <summary>
        /// Gives false when either side has no parent. When this item has none, cupom?.transacaoId
        /// is null and the int on the other side never equals it.
        /// </summary>
        public override bool Equals(object obj)
        {
            CupomItemConcentrador cupomItem = obj as CupomItemConcentrador;

            return (cupomItem != null && cupomItem.cupom != null
                && cupomItem.cupom.transacaoId == cupom?.transacaoId
                && cupomItem.ordem == ordem
                && cupomItem.numeroSequencialEcf == numeroSequencialEcf);
        }

        /// <summary>
        /// The multiplier here is 53, unlike the 27 used by the cheque and payment classes. For
        /// example, transacaoId 10, ordem 3 and ECF 2 give 10 + 3 + 106 = 119. With no parent the
        /// nullable sum is null and hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return ((cupom?.transacaoId + ordem + (numeroSequencialEcf * 53))).GetHashCode();
        }
    }
}
