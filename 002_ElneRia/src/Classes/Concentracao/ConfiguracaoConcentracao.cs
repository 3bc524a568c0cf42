/*
 * Holds a concentration run's settings: a log flag, the ECF number and series, and connection data
 * for a local database and for the concentrator database.
 */
namespace ElneRia.Classes.Concentracao
{
    public class ConfiguracaoConcentracao
    {
        public bool ativarLog { get; set; }
        public string numeroEcf { get; set; }
        public string serieEcf { get; set; }
        public DadosConexaoBD conexaoLocal { get; set; }
        public DadosConexaoBD conexaoConcentrador { get; set; }

        public ConfiguracaoConcentracao()
        {

        }

        public ConfiguracaoConcentracao(DadosConexaoBD conexaoLocal, DadosConexaoBD conexaoConcentrador)
        {
            this.conexaoLocal = conexaoLocal;
            this.conexaoConcentrador = conexaoConcentrador;
        }
    }
}
