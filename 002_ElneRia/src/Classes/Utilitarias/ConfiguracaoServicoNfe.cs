/*
 * Holds the NF-e service settings as one process-wide instance. GetInstancia returns it and
 * creates an empty one on first use; SetInstancia replaces it with a supplied configuration. The
 * settings cover the certificate serial, timeout, state, environment, emission type, document
 * model, a version for each service, a schema directory and the SEFAZ endpoints.
 * ObterVersaoServico maps a service to its version.
 */
using ElneRia.Enums;
using System.Collections.Generic;
using System.Net;

namespace ElneRia.Classes.Utilitarias
{
    public sealed class ConfiguracaoServicoNfe
    {
        private static readonly object SyncRoot = new object();
        /// <summary>
        /// volatile lets the unlocked read in GetInstancia see an instance that another thread has
        /// published.
        /// </summary>
        private static volatile ConfiguracaoServicoNfe instancia;

        public int ativarLog { get; set; }
        public string certificadoNumeroSerie { get; set; }
        public int segundosTimeOut { get; set; }
        public Estado uf { get; set; }
        public TipoAmbiente tipoAmbiente { get; set; }
        public TipoEmissao tipoEmissao { get; set; }
        public ModeloDocumento modeloDocumento { get; set; }
        public VersaoServico versaoRecepcaoEvento { get; set; }

        public VersaoServico versaoNfeRecepcao { get; set; }
        public VersaoServico versaoNfeRetRecepcao { get; set; }
        public VersaoServico versaoNfeInutilizacao { get; set; }
        public VersaoServico versaoNfeConsultaProtocolo { get; set; }
        public VersaoServico versaoNfeStatusServico { get; set; }
        public VersaoServico versaoNFeAutorizacao { get; set; }
        public VersaoServico versaoNFeRetAutorizacao { get; set; }

        public string diretorioSchemas { get; set; }
        public List<EnderecoServico> enderecosSefaz { get; set; }

        public static ConfiguracaoServicoNfe GetInstancia()
        {
            // Runs on every call, even when the instance already exists, and forces TLS 1.2 for
            // all ServicePointManager connections in the process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            if (instancia != null)
            {
                return instancia;
            }

            // The second null check inside the lock stops two threads that both saw null from
            // creating two instances.
            lock (SyncRoot)
            {
                if (instancia == null)
                {
                    instancia = new ConfiguracaoServicoNfe();
                }
            }

            return instancia;
        }

        public static void SetInstancia(ConfiguracaoServicoNfe configuracao)
        {
            instancia = configuracao;
            // Turns seconds into milliseconds, so 30 becomes 30000. The conversion repeats on
            // every call, so the object passed in must still hold seconds.
            instancia.segundosTimeOut = 1000 * instancia.segundosTimeOut;
        }

        public VersaoServico? ObterVersaoServico(ServicoNFe servico)
        {
            switch (servico)
            {
                case ServicoNFe.RecepcaoEvento:
                    return versaoRecepcaoEvento;

                case ServicoNFe.NfeRecepcao:
                    return versaoNfeRecepcao;

                case ServicoNFe.NfeRetRecepcao:
                    return versaoNfeRetRecepcao;

                case ServicoNFe.NfeInutilizacao:
                    return versaoNfeInutilizacao;

                case ServicoNFe.NfeConsultaProtocolo:
                    return versaoNfeConsultaProtocolo;

                case ServicoNFe.NfeStatusServico:
                    return versaoNfeStatusServico;

                case ServicoNFe.NFeAutorizacao:
                    return versaoNFeAutorizacao;

                case ServicoNFe.NFeRetAutorizacao:
                    return versaoNFeRetAutorizacao;

            }

            // Any service without a case gets null.
            return null;
        }
    }
}
