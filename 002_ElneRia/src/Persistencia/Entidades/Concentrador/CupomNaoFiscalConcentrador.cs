/*
 * Copies a non-fiscal coupon from the point-of-sale model into the concentrator model. It stamps
 * the copy with the ECF number passed in and turns each source cheque into a
 * CupomNaoFiscalDadosChequeConcentrador that points back to this coupon. Cheques are the only
 * child list; there are no items or payments. Identity is transacaoId plus numeroSequencialEcf, as
 * in CupomConcentrador. Equals checks the type first, so a fiscal and a non-fiscal coupon with the
 * same numbers never compare equal.
 */
using ElneRia.Persistencia.Entidades.Pdv;
using System.Collections.Generic;

namespace ElneRia.Persistencia.Entidades.Concentrador
{
    public class CupomNaoFiscalConcentrador
    {
        public virtual int transacaoId { get; set; }
        public virtual int numeroSequencialEcf { get; set; }
        public virtual int totalizadorIndice { get; set; }
        public virtual string totalizadorDescricao { get; set; }
        public virtual decimal? valorTotal { get; set; }
        public virtual string horaInicial { get; set; }
        public virtual string horaTermino { get; set; }
        public virtual string operador { get; set; }
        public virtual string status { get; set; }
        public virtual string operadorCancelamento { get; set; }

        public virtual string clienteId { get; set; }
        public virtual string clienteCpfCnpj { get; set; }
        public virtual string clienteNome { get; set; }
        public virtual string clienteLogradouro { get; set; }
        public virtual string clienteBairro { get; set; }
        public virtual string clienteCidade { get; set; }
        public virtual string clienteUf { get; set; }
        public virtual string clienteTelefone { get; set; }
        public virtual string clienteDadoComplementar1 { get; set; }
        public virtual string clienteDadoComplementar2 { get; set; }
        public virtual string clienteDadoComplementar3 { get; set; }
        public virtual string clienteDadoComplementar4 { get; set; }

        /// <summary>
        /// These three trocoDoacao fields are decimal?, while the fields with the same names in
        /// CupomConcentrador are strings. Any code that moves values between the two coupon models
        /// has to account for that difference.
        /// </summary>
        public virtual decimal? trocoDoacaoCpfAdquirente { get; set; }
        public virtual decimal? trocoDoacaoCnpjOperadora { get; set; }
        public virtual decimal? trocoDoacaoTituloCapitalizacao { get; set; }
        public virtual string trocoDoacaoCnpjEntidadeBeneficiada { get; set; }
        public virtual string trocoDoacaoRazaoEntidadeBeneficiada { get; set; }

        /// <summary>
        /// Stays null when the source coupon has no cheque list; otherwise it holds one child per
        /// source cheque, in order.
        /// </summary>
        public virtual IList<CupomNaoFiscalDadosChequeConcentrador> cheques { get; set; }

        /// <summary>
        /// Leaves the numbers at zero, the nullables and strings at null, and cheques null.
        /// </summary>
        public CupomNaoFiscalConcentrador() { }

        /// <summary>
        /// cupomNaoFiscal must not be null, because reading its transacaoId would throw. numeroEcf
        /// becomes the ECF number of this coupon and, through it, of every cheque built below.
        /// </summary>
        public CupomNaoFiscalConcentrador(int numeroEcf, CupomNaoFiscal cupomNaoFiscal)
        {
            this.transacaoId = cupomNaoFiscal.transacaoId;
            this.numeroSequencialEcf = numeroEcf;
            this.totalizadorIndice = cupomNaoFiscal.totalizadorIndice;
            this.totalizadorDescricao = cupomNaoFiscal.totalizadorDescricao;
            this.valorTotal = cupomNaoFiscal.valorTotal;
            this.horaInicial = cupomNaoFiscal.horaInicial;
            this.horaTermino = cupomNaoFiscal.horaTermino;
            this.operador = cupomNaoFiscal.operador;
            this.status = cupomNaoFiscal.status;
            this.operadorCancelamento = cupomNaoFiscal.operadorCancelamento;

            this.clienteId = cupomNaoFiscal.clienteId;
            this.clienteCpfCnpj = cupomNaoFiscal.clienteCpfCnpj;
            this.clienteNome = cupomNaoFiscal.clienteNome;
            this.clienteLogradouro = cupomNaoFiscal.clienteLogradouro;
            this.clienteBairro = cupomNaoFiscal.clienteBairro;
            this.clienteCidade = cupomNaoFiscal.clienteCidade;
            this.clienteUf = cupomNaoFiscal.clienteUf;
            this.clienteTelefone = cupomNaoFiscal.clienteTelefone;
            this.clienteDadoComplementar1 = cupomNaoFiscal.clienteDadoComplementar1;
            this.clienteDadoComplementar2 = cupomNaoFiscal.clienteDadoComplementar2;
            this.clienteDadoComplementar3 = cupomNaoFiscal.clienteDadoComplementar3;
            this.clienteDadoComplementar4 = cupomNaoFiscal.clienteDadoComplementar4;

            this.trocoDoacaoCpfAdquirente = cupomNaoFiscal.trocoDoacaoCpfAdquirente;
            this.trocoDoacaoCnpjOperadora = cupomNaoFiscal.trocoDoacaoCnpjOperadora;
            this.trocoDoacaoTituloCapitalizacao = cupomNaoFiscal.trocoDoacaoTituloCapitalizacao;
            this.trocoDoacaoCnpjEntidadeBeneficiada = cupomNaoFiscal.trocoDoacaoCnpjEntidadeBeneficiada;
            this.trocoDoacaoRazaoEntidadeBeneficiada = cupomNaoFiscal.trocoDoacaoRazaoEntidadeBeneficiada;

            // numeroSequencialEcf was set above, before this loop, so each cheque constructor
            // reads the right ECF number from this object. A null element in the source list
            // throws inside that constructor.
            if (cupomNaoFiscal.cheques != null)
            {
                this.cheques = new List<CupomNaoFiscalDadosChequeConcentrador>();

                foreach (CupomNaoFiscalDadosCheque cheque in cupomNaoFiscal.cheques)
                {
                    this.cheques.Add(new CupomNaoFiscalDadosChequeConcentrador(this, cheque));
                }
            }
        }

        /// <summary>
        /// Only transacaoId and numeroSequencialEcf are compared; totals, customer data and cheques
        /// may differ. A null argument, or one of another type, gives false through the as cast.
        /// </summary>
        public override bool Equals(object obj)
        {
            CupomNaoFiscalConcentrador cupom = obj as CupomNaoFiscalConcentrador;

            return (cupom != null && cupom != null
                && cupom.transacaoId == transacaoId
                && cupom.numeroSequencialEcf == numeroSequencialEcf);
        }

        /// <summary>
        /// Uses the same formula as CupomConcentrador: transacaoId 10 and ECF 2 give 10 + 2 * 27 =
        /// 64. A fiscal and a non-fiscal coupon with the same key therefore hash alike, but Equals
        /// keeps them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return ((transacaoId + (numeroSequencialEcf * 27))).GetHashCode();
        }
    }
}
