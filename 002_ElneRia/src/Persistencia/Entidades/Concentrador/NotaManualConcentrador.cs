/*
 * Copies a manual note from the point-of-sale entities (NotaManual with its items and payments)
 * into a parallel set of concentrator objects. The NotaManualConcentrador copying constructor
 * fills its own fields first. It then builds one NotaManualItemConcentrador and one
 * NotaManualPagamentoConcentrador per source child, and each child holds a reference back to the
 * new parent. Children take their identity from that parent: item and payment equality and hash
 * codes combine the parent's transacaoId and numeroSequencialEcf with the child's ordem or
 * parcela. The note itself is identified by the transacaoId and numeroSequencialEcf pair.
 */
using ElneRia.Persistencia.Entidades.Pdv;
using System;
using System.Collections.Generic;

namespace ElneRia.Persistencia.Entidades.Concentrador
{
    /// <summary>
    /// Payment line of a concentrator note. Its identity is the parent note plus parcela, so it
    /// cannot be compared or hashed until notaManual is set.
    /// </summary>
    public class NotaManualPagamentoConcentrador
    {
        public virtual NotaManualConcentrador notaManual { get; set; }
        public virtual int parcela { get; set; }
        public virtual DateTime vencimento { get; set; }
        public virtual decimal? valor { get; set; }
        public virtual string observacao { get; set; }
        public virtual DateTime recebimento { get; set; }
        public virtual string tipo { get; set; }

        /// <summary>
        /// The empty constructor leaves notaManual null. Equals and GetHashCode read notaManual
        /// without a null check, so they throw on such an object until notaManual is assigned.
        /// </summary>
        public NotaManualPagamentoConcentrador() { }
        /// <summary>
        /// Copies each payment field one to one from the point-of-sale payment. The owning
        /// concentrator note is passed in separately rather than taken from the source payment.
        /// </summary>
        public NotaManualPagamentoConcentrador(NotaManualConcentrador nota, NotaManualPagamento pagamento)
        {
            this.notaManual = nota;
            this.parcela = pagamento.parcela;
            this.vencimento = pagamento.vencimento;
            this.valor = pagamento.valor;
            this.observacao = pagamento.observacao;
            this.recebimento = pagamento.recebimento;
            this.tipo = pagamento.tipo;
        }
        /// <summary>
        /// Two payments are equal when their notes share transacaoId and numeroSequencialEcf and
        /// their parcela matches; valor, vencimento and the other fields are ignored. Both objects
        /// must have notaManual set.
        /// </summary>
        public override bool Equals(object obj)
        {
            var y = obj as NotaManualPagamentoConcentrador;
            if (y != null)
                return ((y.notaManual.transacaoId == this.notaManual.transacaoId) && (notaManual.numeroSequencialEcf == y.notaManual.numeroSequencialEcf) && (y.parcela == this.parcela));
            return false;
        }

        /// <summary>
        /// Sums transacaoId, parcela and 27 times numeroSequencialEcf. For example, transacaoId 10,
        /// parcela 3 and numeroSequencialEcf 2 give 10 + 3 + 54 = 67. Every value used is one
        /// Equals compares, so equal payments hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (notaManual.transacaoId + parcela + (this.notaManual.numeroSequencialEcf * 27)).GetHashCode();
        }
    }
    /// <summary>
    /// Item line of a concentrator note, identified by the parent's transacaoId, its own ordem and
    /// its own copy of numeroSequencialEcf.
    /// </summary>
    public class NotaManualItemConcentrador
    {
        public virtual NotaManualConcentrador nota { get; set; }
        public virtual int ordem { get; set; }
        /// <summary>
        /// Kept on the item as well as on the parent. The copying constructor takes it from the
        /// parent note, not from the source item.
        /// </summary>
        public virtual int numeroSequencialEcf { get; set; }
        public virtual string referencia { get; set; }
        public virtual string descricao { get; set; }
        public virtual string unidade { get; set; }
        public virtual decimal? quantidade { get; set; }
        public virtual decimal? valorUnitario { get; set; }
        public virtual string tipoTributacao { get; set; }
        public virtual decimal? aliquota { get; set; }
        public virtual int cfop { get; set; }
        public virtual string cst { get; set; }
        public virtual decimal? aliquotaIPI { get; set; }
        public virtual decimal? valorIPI { get; set; }
        public virtual decimal? baseCalculoIcms { get; set; }
        public virtual string referenciaVinculada { get; set; }
        public virtual string status { get; set; }
        public virtual DateTime dataMovimentacao { get; set; }
        public virtual string tipo { get; set; }
        public virtual string tipoServicoUnidade { get; set; }
        public virtual string origem { get; set; }
        public virtual string md5 { get; set; }
        public virtual decimal? valorDesconto { get; set; }
        public virtual decimal? valorAcrescimo { get; set; }
        public virtual decimal? totalNFE { get; set; }
        public virtual string operadorDesconto { get; set; }

        public NotaManualItemConcentrador() { }
        /// <summary>
        /// Copies the source item field by field with three exceptions. numeroSequencialEcf comes
        /// from the concentrator note, and totalNFE and valorAcrescimo start at 0 whatever the
        /// source holds.
        /// </summary>
        public NotaManualItemConcentrador(NotaManualConcentrador notaConcentrador, NotaManualItem notaItem)
        {
            this.nota = notaConcentrador;
            this.ordem = notaItem.ordem;
            this.numeroSequencialEcf = notaConcentrador.numeroSequencialEcf;
            this.referencia = notaItem.referencia;
            this.descricao = notaItem.descricao;
            this.unidade = notaItem.unidade;
            this.quantidade = notaItem.quantidade;
            this.valorUnitario = notaItem.valorUnitario;
            this.tipoTributacao = notaItem.tipoTributacao;
            this.aliquota = notaItem.aliquota;
            this.cfop = notaItem.cfop;
            this.cst = notaItem.cst;
            this.aliquotaIPI = notaItem.aliquotaIPI;
            this.valorIPI = notaItem.valorIPI;
            this.baseCalculoIcms = notaItem.baseCalculoIcms;
            this.referenciaVinculada = notaItem.referenciaVinculada;
            this.status = notaItem.status;
            this.dataMovimentacao = notaItem.dataMovimentacao;
            this.tipo = notaItem.tipo;
            this.tipoServicoUnidade = notaItem.tipoServicoUnidade;
            this.origem = notaItem.origem;
            this.md5 = notaItem.md5;
            this.valorDesconto = notaItem.valorDesconto;
            this.operadorDesconto = notaItem.operadorDesconto;
            this.totalNFE = 0;
            this.valorAcrescimo = 0;
        }
        /// <summary>
        /// Equal when the other item has a note, both notes share transacaoId, and ordem and
        /// numeroSequencialEcf match. If the other item has no note, the first check gives false.
        /// If this item has no note, this.nota?.transacaoId is null, the lifted comparison with an
        /// int is false, and false is returned.
        /// </summary>
        public override bool Equals(object obj)
        {
            var y = obj as NotaManualItemConcentrador;
            if (y != null && y.nota != null)
                if (y.nota.transacaoId == this.nota?.transacaoId && y.ordem == this.ordem)
                    if (y.numeroSequencialEcf == this.numeroSequencialEcf)
                        return true;
            return false;
        }

        /// <summary>
        /// When nota is null the lifted sum is a null int?, which hashes to 0. Otherwise
        /// transacaoId 10, ordem 1 and numeroSequencialEcf 2 give 10 + 1 + 106 = 117.
        /// </summary>
        public override int GetHashCode()
        {
            return ((this.nota?.transacaoId + this.ordem) + (this.numeroSequencialEcf * 53)).GetHashCode();
        }
    }
    /// <summary>
    /// Header of a concentrator manual note, which owns the item and payment lists built from the
    /// point-of-sale note.
    /// </summary>
    public class NotaManualConcentrador
    {
        public virtual int transacaoId { get; set; }
        public virtual int numeroSequencialEcf { get; set; }
        public virtual string tipoMovimentacao { get; set; }
        public virtual string emitente { get; set; }
        public virtual int modelo { get; set; }
        public virtual string serie { get; set; }
        public virtual int numero { get; set; }
        public virtual DateTime dataEmissao { get; set; }
        public virtual decimal? valorProdutos { get; set; }
        public virtual decimal? valorAcrescimo { get; set; }
        public virtual decimal? valorDesconto { get; set; }
        public virtual decimal? valorTotal { get; set; }
        public virtual decimal? valorDescontoFatura { get; set; }
        public virtual decimal? valorTotalFatura { get; set; }
        public virtual decimal? valorDescontoTotal { get; set; }
        public virtual string identificacaoFatura { get; set; }
        public virtual string clienteCpfCnpj { get; set; }
        public virtual string clienteIeRg { get; set; }
        public virtual string clienteNomeRazao { get; set; }
        public virtual string clienteLogradouro { get; set; }
        public virtual string clienteBairro { get; set; }
        public virtual string clienteCidade { get; set; }
        public virtual string clienteCep { get; set; }
        public virtual string clienteUf { get; set; }
        public virtual string clienteTelefone { get; set; }
        public virtual string status { get; set; }
        public virtual string vendedorId { get; set; }
        public virtual string operador { get; set; }
        public virtual string numeroCupom { get; set; }
        public virtual int cfop { get; set; }
        public virtual string naturezaOperacao { get; set; }
        public virtual string tabelaPreco { get; set; }

        /// <summary>
        /// Both lists stay null, not empty, when the source note has no list, so code reading itens
        /// or financeiro must allow for null.
        /// </summary>
        public virtual IList<NotaManualItemConcentrador> itens { get; set; }
        public virtual IList<NotaManualPagamentoConcentrador> financeiro { get; set; }

        public virtual string clienteCodigoIbgeCidade { get; set; }
        public virtual DateTime dataMovimento { get; set; }
        public virtual string clienteId { get; set; }
        public virtual string md5 { get; set; }
        public virtual string operadorLiberouclienteInativo { get; set; }
        public virtual string concentrado { get; set; }
        public virtual string clienteEnderecoNumero { get; set; }
        public virtual string clienteEnderecoComplemento { get; set; }

        public NotaManualConcentrador() { }
        /// <summary>
        /// Scalar header fields are copied first, so transacaoId and numeroSequencialEcf are
        /// already set when the children are built. Each item reads numeroSequencialEcf from this
        /// object in its constructor, and child equality and hashing read transacaoId through the
        /// back reference.
        /// </summary>
        public NotaManualConcentrador(NotaManual notaManual)
        {
            this.transacaoId = notaManual.transacaoId;
            this.numeroSequencialEcf = notaManual.numeroSequencialEcf;
            this.tipoMovimentacao = notaManual.tipoMovimentacao;
            this.emitente = notaManual.emitente;
            this.modelo = notaManual.modelo;
            this.serie = notaManual.serie;
            this.numero = notaManual.numero;
            this.dataEmissao = notaManual.dataEmissao;
            this.valorProdutos = notaManual.valorProdutos;
            this.valorAcrescimo = notaManual.valorAcrescimo;
            this.valorDesconto = notaManual.valorDesconto;
            this.valorTotal = notaManual.valorTotal;
            this.clienteCpfCnpj = notaManual.clienteCpfCnpj;
            this.clienteIeRg = notaManual.clienteIeRg;
            this.clienteNomeRazao = notaManual.clienteNomeRazao;
            this.clienteLogradouro = notaManual.clienteLogradouro;
            this.clienteBairro = notaManual.clienteBairro;
            this.clienteCidade = notaManual.clienteCidade;
            this.clienteCep = notaManual.clienteCep;
            this.clienteUf = notaManual.clienteUf;
            this.clienteTelefone = notaManual.clienteTelefone;
            this.status = notaManual.status;
            this.vendedorId = notaManual.vendedorId;
            this.operador = notaManual.operador;
            this.numeroCupom = notaManual.numeroCupom;
            this.cfop = notaManual.cfop;
            this.naturezaOperacao = notaManual.naturezaOperacao;
            this.tabelaPreco = notaManual.tabelaPreco;
            this.clienteCodigoIbgeCidade = notaManual.clienteCodigoIbgeCidade;
            this.dataMovimento = notaManual.dataMovimento;
            this.clienteId = notaManual.clienteId;
            this.md5 = notaManual.md5;
            this.operadorLiberouclienteInativo = notaManual.operadorLiberouclienteInativo;
            this.concentrado = notaManual.concentrado;
            this.clienteEnderecoNumero = notaManual.clienteEnderecoNumero;
            this.clienteEnderecoComplemento = notaManual.clienteEnderecoComplemento;
            // These three totals have no source field and always start at 0 after copying.
            this.valorDescontoTotal = 0;
            this.valorDescontoFatura = 0;
            this.valorTotalFatura = 0;
            // A list is created only when the source list exists; an empty source list gives an
            // empty list here.
            if (notaManual.itens != null)
            {
                this.itens = new List<NotaManualItemConcentrador>();
                foreach (var item in notaManual.itens)
                {
                    // Passing this gives every child a reference to the note being built, so the
                    // parent and its children point to each other.
                    itens.Add(new NotaManualItemConcentrador(this, item));
                }
            }
            if (notaManual.financeiro != null)
            {
                this.financeiro = new List<NotaManualPagamentoConcentrador>();
                foreach (var pag in notaManual.financeiro)
                {
                    financeiro.Add(new NotaManualPagamentoConcentrador(this, pag));
                }
            }
        }
        /// <summary>
        /// Identity is the pair transacaoId and numeroSequencialEcf. Two notes with the same pair
        /// are equal even if their items, payments or totals differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            var y = obj as NotaManualConcentrador;
            if (y != null)
                if (y.transacaoId == this.transacaoId)
                    if (y.numeroSequencialEcf == this.numeroSequencialEcf)
                        return true;
            return false;
        }

        public override int GetHashCode()
        {
            // transacaoId 10 and numeroSequencialEcf 2 give 10 + 54 = 64, and int.GetHashCode
            // returns that value itself.
            return (transacaoId + (numeroSequencialEcf * 27)).GetHashCode();
        }
    }
}
