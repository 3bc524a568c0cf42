using ElneRia.Enums;

namespace ElneRia.Classes.Utilitarias
{
    /// <summary>
    /// One SEFAZ web service address of the configuration; Manager.ObterUrlServico picks the one
    /// that matches every field.
    /// </summary>
    public class EnderecoServico
    {
        public Estado estado { get; set; }
        public ServicoNFe servicoNFe { get; set; }
        public TipoAmbiente tipoAmbiente { get; set; }
        public VersaoServico versaoServico { get; set; }
        public ModeloDocumento modeloDocumento { get; set; }
        public string url { get; set; }
    }
}
