/*
 * Holds one non-fiscal receipt record with its transaction id, totalizer, optional total, start
 * and end times, operator, status, customer details, cheque list and change-donation values. It
 * has no logic, and every property is virtual so a runtime subclass can override it. Each cheque
 * in cheques takes its identity from this receipt's transacaoId plus its own parcela, so changing
 * transacaoId after cheques sit in hashed collections changes their hash codes.
 */
using System.Collections.Generic;

namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class CupomNaoFiscal
    {
        public virtual int transacaoId { get; set; }
        public virtual int totalizadorIndice { get; set; }
        public virtual string totalizadorDescricao { get; set; }
        /// <summary>
        /// Nullable, so a receipt can be stored with no total and readers must handle null.
        /// </summary>
        public virtual decimal? valorTotal { get; set; }
        /// <summary>
        /// Start and end times are plain text, so nothing here checks their format.
        /// </summary>
        public virtual string horaInicial { get; set; }
        public virtual string horaTermino { get; set; }
        public virtual string operador { get; set; }
        public virtual string status { get; set; }
        public virtual string operadorCancelamento { get; set; }
        public virtual IList<CupomNaoFiscalDadosCheque> cheques { get; set; }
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
        /// The donation amounts are nullable, while the beneficiary CNPJ and name are plain
        /// strings.
        /// </summary>
        public virtual decimal? trocoDoacaoCpfAdquirente { get; set; }
        public virtual decimal? trocoDoacaoCnpjOperadora { get; set; }
        public virtual decimal? trocoDoacaoTituloCapitalizacao { get; set; }
        public virtual string trocoDoacaoCnpjEntidadeBeneficiada { get; set; }
        public virtual string trocoDoacaoRazaoEntidadeBeneficiada { get; set; }
    }
}
