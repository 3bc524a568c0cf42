/*
 * Holds a manually issued note with its customer, totals, items and payments, plus a concentrado
 * flag that DaoNotaManual.ListarNaoConcentradas filters on. ObterDataHoraEmissao derives its
 * timestamp from dataMovimento, not from dataEmissao.
 */
using ElneRia.Persistencia.Entidades;
using System;
using System.Collections.Generic;

namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class NotaManual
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

        public virtual string clienteCodigoIbgeCidade { get; set; }

        public virtual DateTime dataMovimento { get; set; }

        public virtual DateTime dataAtualizacao { get; set; }

        public virtual string clienteId { get; set; }

        public virtual string md5 { get; set; }

        public virtual string operadorLiberouclienteInativo { get; set; }

        /// <summary>
        /// Any value other than Constantes.FLAG_SIM makes ListarNaoConcentradas return the row as
        /// not yet concentrated.
        /// </summary>
        public virtual string concentrado { get; set; }

        public virtual string concentradoAposAtualizacao { get; set; }

        public virtual string clienteEnderecoNumero { get; set; }

        public virtual string clienteEnderecoComplemento { get; set; }

        /// <summary>
        /// itens and financeiro are separate lists, and NotaManual defines no equality of its own,
        /// so instances compare by reference.
        /// </summary>
        public virtual IList<NotaManualItem> itens { get; set; }

        public virtual IList<NotaManualPagamento> financeiro { get; set; }

        /// <summary>
        /// Round-trips dataMovimento through the text "yyyy-MM-dd HH:mm:ss" and an
        /// invariant-culture parse. A value at 14:05:30.250 comes back as 14:05:30, with the
        /// fraction dropped and the Kind set to Unspecified. The single-placeholder format adds
        /// nothing to the text.
        /// </summary>
        public virtual DateTime ObterDataHoraEmissao()
        {
            try
            {
                string complementoHorario = "{0}";
                // The ':' in a custom format takes the current culture's time separator. If the
                // resulting text fails the invariant parse, the catch returns dataMovimento
                // untouched, fractions included.
                return DateTime.Parse(string.Format(complementoHorario, dataMovimento.ToString("yyyy-MM-dd HH:mm:ss")), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return dataMovimento;
            }
        }
    }
}
