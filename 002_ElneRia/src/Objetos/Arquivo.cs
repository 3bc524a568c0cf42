/*
 * Reply shapes: Arquivo holds a receipt with a processing status code and description, and
 * RespostaManutencao adds an operation status around one Arquivo.
 */
namespace ElneRia.Objetos
{
    public class Arquivo
    {
        public string Recibo { get; set; }
        public string SituacaoProcessamentoCodigo { get; set; }
        public string SituacaoProcessamentoDescricao { get; set; }
    }

    public class RespostaManutencao
    {
        public string SituacaoOperacaoCodigo { get; set; }
        public string SituacaoOperacaoDescricao { get; set; }
        public Arquivo Arquivo { get; set; }
    }
}
