/*
 * Holds a receipt record as a mapped entity: totals, customer, operator, electronic-authorization
 * and change-donation fields, plus collections of items, payments and cheques. Every member is
 * virtual, as NHibernate needs for proxying. The class overrides neither Equals nor GetHashCode,
 * so two instances compare by reference. CupomItem and CupomPagamento, by contrast, identify
 * themselves through this object's transacaoId.
 */
using ElneRia.Persistencia.Entidades;
using System.Collections.Generic;

namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class Cupom
    {
        /// <summary>
        /// Identifies the cupom, and CupomItem and CupomPagamento compare and hash through this
        /// value. Changing it after children are in a hash set or dictionary shifts their hash
        /// codes.
        /// </summary>
        public virtual int transacaoId { get; set; }

        public virtual string ccf { get; set; }

        public virtual decimal valorProdutos { get; set; }

        public virtual decimal valorAcrescimo { get; set; }

        public virtual decimal valorDesconto { get; set; }

        public virtual decimal valorTotal { get; set; }

        public virtual string horaInicio { get; set; }

        public virtual string horaTermino { get; set; }

        public virtual decimal totalIcms { get; set; }

        public virtual decimal totalISS { get; set; }

        public virtual string vendedorId { get; set; }

        public virtual string status { get; set; }

        public virtual string observacao1 { get; set; }

        public virtual string observacao2 { get; set; }

        public virtual string tabelaPreco { get; set; }

        /// <summary>
        /// This value is nullable, unlike numeroNotaVinculada, numeroCfe, ambienteEmissao and
        /// formaEmissao, which default to 0 in a new instance.
        /// </summary>
        public virtual int? condicaoPagamento { get; set; }

        public virtual string md5 { get; set; }

        public virtual string numeroSerieNota { get; set; }

        public virtual int numeroNotaVinculada { get; set; }

        public virtual string cupomFechado { get; set; }

        /// <summary>
        /// Two items are equal when their cupom has the same transacaoId and their ordem matches.
        /// Lookups such as Contains or IndexOf therefore match the first entry with that ordem.
        /// </summary>
        public virtual IList<CupomItem> itens { get; set; }

        /// <summary>
        /// Payments compare by the owning cupom's transacaoId and by parcela, so Contains or
        /// IndexOf match the first entry with the same parcela.
        /// </summary>
        public virtual IList<CupomPagamento> financeiro { get; set; }

        public virtual IList<CupomDadosCheque> cheques { get; set; }

        public virtual string clienteId { get; set; }

        public virtual string clienteCpfCnpj { get; set; }

        public virtual string clienteNome { get; set; }

        public virtual string clienteLogradouro { get; set; }

        public virtual string clienteBairro { get; set; }

        public virtual string clienteCidade { get; set; }

        public virtual string clienteUF { get; set; }

        public virtual string clienteTelefone { get; set; }

        public virtual string clienteDadoComplementar1 { get; set; }

        public virtual string clienteDadoComplementar2 { get; set; }

        public virtual string clienteDadoComplementar3 { get; set; }

        public virtual string clienteDadoComplementar4 { get; set; }

        public virtual string operador { get; set; }

        public virtual string operadorLiberouClienteInativo { get; set; }

        public virtual string operadorCancelamento { get; set; }

        public virtual string operadorDesconto { get; set; }

        public virtual int numeroCfe { get; set; }

        public virtual int ambienteEmissao { get; set; }

        public virtual int formaEmissao { get; set; }

        public virtual string statusSefaz { get; set; }

        public virtual string dataHoraAutorizacao { get; set; }

        public virtual string chaveAcesso { get; set; }

        public virtual string protocoloAutorizacao { get; set; }

        public virtual string protocoloCancelamento { get; set; }

        public virtual string informacaoRetornoSefaz { get; set; }

        public virtual string cepCliente { get; set; }

        public virtual int codigoRetornoSefaz { get; set; }

        public virtual string chaveCancelamento { get; set; }

        public virtual string cfeCancelamento { get; set; }

        public virtual string trocoDoacaoCpfAdquirente { get; set; }

        public virtual string trocoDoacaoCnpjOperadora { get; set; }

        public virtual string trocoDoacaoTituloCapitalizacao { get; set; }

        public virtual string trocoDoacaoCnpjEntidadeBeneficiada { get; set; }

        public virtual string trocoDoacaoRazaoEntidadeBeneficiada { get; set; }

        public virtual string davNumero { get; set; }

        public virtual string preVendaNumero { get; set; }

        public virtual string preVendaIdentificacao { get; set; }

        /// <summary>
        /// Nullable like condicaoPagamento, so a missing value stays null instead of becoming 0.
        /// </summary>
        public virtual int? preVendaNumeroPessoas { get; set; }
    }
}
