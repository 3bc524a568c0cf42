/*
 * Describes one document in a batch. It carries identifiers and numbers, issue and due dates kept
 * as strings, the instalment count and index, and its payer.
 */
using ElneRia.Enums;
using ElneRia.Persistencia.Entidades.Concentrador;


namespace ElneRia.Classes.Conciliacao
{
    public class DocumentoDTO
    {
        public string sistemaCriacao { get; set; }
        public string identificador { get; set; }
        public string pkExterna { get; set; }

        public string identificadorCedente { get; set; }
        public string numero { get; set; }
        public string nossoNumeroSequencial { get; set; }
        public string nossoNumeroFormatado { get; set; }
        public string dataEmissao { get; set; }
        public string dataVencimento { get; set; }
        public int quantidadeParcelas { get; set; }
        public int numeroParcela { get; set; }
        /// <summary>
        /// Nullable, so a document can be sent or returned with no amount set.
        /// </summary>
        public decimal? valor { get; set; }

        public PagadorDTO pagador { get; set; }

        public DocumentoDTO()
        {
         
        }
    }
}
