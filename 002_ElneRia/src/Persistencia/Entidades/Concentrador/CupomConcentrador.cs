/*
 * Converts a sale coupon from the point-of-sale model (the Pdv Cupom) into a copy stamped with the
 * number of the ECF it came from, together with copies of its items, payments and cheques. The
 * two-argument constructor first copies the scalar fields one for one. It then walks each source
 * list and builds one child per element, passing itself to each child so the child can read the
 * ECF number and keep a reference back to this parent. Identity is the pair transacaoId and
 * numeroSequencialEcf alone: Equals and GetHashCode look at nothing else, so the same transaction
 * from two different ECFs gives two distinct objects. The parameterless constructor leaves every
 * property at its default, for code that fills the object through its setters.
 */
using ElneRia.Persistencia.Entidades.Pdv;
using System.Collections.Generic;

namespace ElneRia.Persistencia.Entidades.Concentrador
{
    public class CupomConcentrador
    {
        /// <summary>
        /// Together with numeroSequencialEcf this forms the key that Equals and GetHashCode
        /// compare; the child objects reach it through their parent reference to build their own
        /// keys.
        /// </summary>
        public virtual int transacaoId { get; set; }
        /// <summary>
        /// Set from the constructor argument rather than from the source coupon, and repeated in
        /// every child so that each child's key carries it as well.
        /// </summary>
        public virtual int numeroSequencialEcf { get; set; }
        public virtual string ccf { get; set; }
        public virtual decimal? valorProdutos { get; set; }
        public virtual decimal? valorAcrescimo { get; set; }
        public virtual decimal? valorDesconto { get; set; }
        public virtual decimal? valorTotal { get; set; }
        public virtual string horaInicio { get; set; }
        public virtual string horaTermino { get; set; }
        public virtual decimal? totalIcms { get; set; }
        public virtual decimal? totalISS { get; set; }
        public virtual string vendedorId { get; set; }
        public virtual string status { get; set; }
        public virtual string observacao1 { get; set; }
        public virtual string observacao2 { get; set; }
        public virtual string tabelaPreco { get; set; }
        public virtual int? condicaoPagamento { get; set; }
        public virtual string md5 { get; set; }
        public virtual string numeroSerieNota { get; set; }
        public virtual int? numeroNotaVinculada { get; set; }
        /// <summary>
        /// Stays null, not empty, when the source coupon's list is null; otherwise the constructor
        /// fills it in source order, one child per source element.
        /// </summary>
        public virtual IList<CupomItemConcentrador> itens { get; set; }
        public virtual IList<CupomPagamentoConcentrador> financeiro { get; set; }
        public virtual IList<CupomDadosChequeConcentrador> cheques { get; set; }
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
        public virtual int? preVendaNumeroPessoas { get; set; }

        /// <summary>
        /// Leaves the numbers at zero, the nullables and strings at null, and all three lists null.
        /// </summary>
        public CupomConcentrador() { }

        /// <summary>
        /// cupom must not be null, because the first read of cupom.transacaoId would throw
        /// NullReferenceException. No value is checked or converted, so null strings and null
        /// amounts pass through as they are.
        /// </summary>
        public CupomConcentrador(int numeroECF, Cupom cupom)
        {
            // transacaoId and numeroSequencialEcf are set here, before the child loops further
            // down, because each child constructor receives this object and reads
            // numeroSequencialEcf from it at once; assigning them after the loops would leave
            // every child with an ECF number of zero.
            this.transacaoId = cupom.transacaoId;
            this.numeroSequencialEcf = numeroECF;
            this.ccf = cupom.ccf;
            this.valorProdutos = cupom.valorProdutos;
            this.valorAcrescimo = cupom.valorAcrescimo;
            this.valorDesconto = cupom.valorDesconto;
            this.valorTotal = cupom.valorTotal;
            this.horaInicio = cupom.horaInicio;
            this.horaTermino = cupom.horaTermino;
            this.totalIcms = cupom.totalIcms;
            this.totalISS = cupom.totalISS;
            this.vendedorId = cupom.vendedorId;
            this.status = cupom.status;
            this.observacao1 = cupom.observacao1;
            this.observacao2 = cupom.observacao2;
            this.tabelaPreco = cupom.tabelaPreco;
            this.condicaoPagamento = cupom.condicaoPagamento;
            this.md5 = cupom.md5;
            this.numeroSerieNota = cupom.numeroSerieNota;
            this.numeroNotaVinculada = cupom.numeroNotaVinculada;

            //cliente
            this.clienteId = cupom.clienteId;
            this.clienteCpfCnpj = cupom.clienteCpfCnpj;
            this.clienteNome = cupom.clienteNome;
            this.clienteLogradouro = cupom.clienteLogradouro;
            this.clienteBairro = cupom.clienteBairro;
            this.clienteCidade = cupom.clienteCidade;
            this.clienteUF = cupom.clienteUF;
            this.clienteTelefone = cupom.clienteTelefone;
            this.clienteDadoComplementar1 = cupom.clienteDadoComplementar1;
            this.clienteDadoComplementar2 = cupom.clienteDadoComplementar2;
            this.clienteDadoComplementar3 = cupom.clienteDadoComplementar3;
            this.clienteDadoComplementar4 = cupom.clienteDadoComplementar4;

            //operador
            this.operador = cupom.operador;
            this.operadorLiberouClienteInativo = cupom.operadorLiberouClienteInativo;
            this.operadorCancelamento = cupom.operadorCancelamento;
            this.operadorDesconto = cupom.operadorDesconto;

            //troco
            this.trocoDoacaoCpfAdquirente = cupom.trocoDoacaoCpfAdquirente;
            this.trocoDoacaoCnpjOperadora = cupom.trocoDoacaoCnpjOperadora;
            this.trocoDoacaoTituloCapitalizacao = cupom.trocoDoacaoTituloCapitalizacao;
            this.trocoDoacaoCnpjEntidadeBeneficiada = cupom.trocoDoacaoCnpjEntidadeBeneficiada;
            this.trocoDoacaoRazaoEntidadeBeneficiada = cupom.trocoDoacaoRazaoEntidadeBeneficiada;

            //nfc-e
            this.numeroCfe = cupom.numeroCfe;
            this.ambienteEmissao = cupom.ambienteEmissao;
            this.formaEmissao = cupom.formaEmissao;
            this.statusSefaz = cupom.statusSefaz;
            this.dataHoraAutorizacao = cupom.dataHoraAutorizacao;
            this.chaveAcesso = cupom.chaveAcesso;
            this.protocoloAutorizacao = cupom.protocoloAutorizacao;
            this.protocoloCancelamento = cupom.protocoloCancelamento;
            this.informacaoRetornoSefaz = cupom.informacaoRetornoSefaz;
            this.cepCliente = cupom.cepCliente;
            this.codigoRetornoSefaz = cupom.codigoRetornoSefaz;
            this.chaveCancelamento = cupom.chaveCancelamento;
            this.cfeCancelamento = cupom.cfeCancelamento;

            this.davNumero = cupom.davNumero;
            this.preVendaNumero = cupom.preVendaNumero;
            this.preVendaIdentificacao = cupom.preVendaIdentificacao;
            this.preVendaNumeroPessoas = cupom.preVendaNumeroPessoas;

            // A null source list leaves itens null and an empty one gives an empty list; a null
            // element inside the list throws in the child constructor, which reads that element's
            // fields straight away.
            if (cupom.itens != null)
            {
                itens = new List<CupomItemConcentrador>();

                // Each source element becomes one child in the same order, and duplicates are kept
                // because List does no de-duplication.
                foreach (CupomItem itemCupom in cupom.itens)
                {
                    CupomItemConcentrador itemCupomConcentrador = new CupomItemConcentrador(this, itemCupom);

                    itens.Add(itemCupomConcentrador);
                }
            }

            // Same pattern as the items: a null source list leaves financeiro null, and each
            // payment becomes a child that points back to this coupon.
            if (cupom.financeiro != null)
            {
                financeiro = new List<CupomPagamentoConcentrador>();

                foreach (CupomPagamento pagamento in cupom.financeiro)
                {
                    CupomPagamentoConcentrador cupomPagamentoConcentrador = new CupomPagamentoConcentrador(this, pagamento);

                    financeiro.Add(cupomPagamentoConcentrador);
                }
            }

            // Same pattern again for cheques, which are kept in their own list apart from the
            // payments above.
            if (cupom.cheques != null)
            {
                cheques = new List<CupomDadosChequeConcentrador>();

                foreach (CupomDadosCheque cheque in cupom.cheques)
                {
                    CupomDadosChequeConcentrador cupomDadosCheque = new CupomDadosChequeConcentrador(this, cheque);

                    cheques.Add(cupomDadosCheque);
                }
            }
        }

        /// <summary>
        /// Only transacaoId and numeroSequencialEcf are compared, so items, payments or any other
        /// field may differ and the objects still count as equal. A null argument, or one of
        /// another type, fails the as cast and gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            CupomConcentrador cupom = obj as CupomConcentrador;

            return (cupom != null && cupom.transacaoId == transacaoId && cupom.numeroSequencialEcf == numeroSequencialEcf);
        }

        /// <summary>
        /// Uses the same two fields as Equals, so equal objects hash alike. For example,
        /// transacaoId 10 and ECF 2 give 10 + 2 * 27 = 64. transacaoId 37 with ECF 1 also gives 64;
        /// Equals still tells those two apart. This is int arithmetic, so in the default unchecked
        /// context a very large transacaoId wraps around instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            return (transacaoId + numeroSequencialEcf * 27).GetHashCode();
        }
    }
}
