/*
 * Holds a processing reply with a receipt, a status code and description, and a message.
 */
namespace ElneRia.Objetos
{
    public class Resposta
    {
        public string Recibo { get; set; }
        public string SituacaoProcessamentoCodigo { get; set; }
        public string SituacaoProcessamentoDescricao { get; set; }
        public string Mensagem { get; set; }

        public void ValidarCodigoProcessamento()
        {
            // A null, empty or whitespace code is replaced with "2", and any other code is kept.
            if (string.IsNullOrWhiteSpace(this.SituacaoProcessamentoCodigo))
            {
                this.SituacaoProcessamentoCodigo = "2";
            }
        }
    }
}
