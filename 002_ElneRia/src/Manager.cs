/*
 * Exposes the NFe tasks of the library to COM callers through IManager. Most public methods take
 * XML or JSON text and answer with a JSON-serialized Retorno, turning exceptions into an error
 * Retorno instead of throwing. Configurar must run first: it stores the service configuration, the
 * SEFAZ certificate and the UF-specific XML formatter in fields that the NFe methods then read. An
 * NFe call builds or formats its request XML, usually validates it, resolves the single matching
 * endpoint URL and picks a version- and UF-specific client in CriarServico before executing it.
 * The Bloco X, boleto, IBPT, CEP, e-mail and QR code methods read none of those fields and work
 * without Configurar.
 */
using ElneRia.Classes.Concentracao;
using ElneRia.Classes.Conciliacao;
using ElneRia.Classes.Utilitarias;
using ElneRia.Classes.Wsdls;
using ElneRia.Classes.Wsdls.Autorizacao;
using ElneRia.Classes.Wsdls.Consulta;
using ElneRia.Classes.Wsdls.Evento;
using ElneRia.Classes.Wsdls.Inutilizacao;
using ElneRia.Classes.Wsdls.Status;
using ElneRia.Enums;
using ElneRia.Formulario;
using ElneRia.Interfaces;
using ElneRia.Objetos;
using ElneRia.Objetos.XmlNFe;
using ElneRia.Persistencia;
using ElneRia.Persistencia.Servicos;
using ElneRia.Utils;
using ElneRia.WSRecepcaoHomologacao;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.ServiceModel;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace ElneRia
{
    /// <summary>
    /// ClassInterfaceType.None means COM generates no class interface, so COM clients reach these
    /// members only through IManager; the fixed Guid keeps the registered class identity the same
    /// between builds.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("FC8D906C-1E9B-4006-8C2A-0ABB391A5874")]

    public class Manager : IManager
    {
        /// <summary>
        /// Certificate handed to every SEFAZ client built in CriarServico, loaded by Configurar
        /// from the configured serial number. The Bloco X signing path looks up its own certificate
        /// instead.
        /// </summary>
        private X509Certificate certificado;
        /// <summary>
        /// UF-specific rewriter applied to authorization and event XML before validation; chosen by
        /// ObterFormatacaoUF.
        /// </summary>
        private FormataXml formataXml;
        /// <summary>
        /// Read back from the ConfiguracaoServicoNfe singleton right after Configurar replaces it.
        /// It is null until the first Configurar call, so NFe methods called earlier fail inside
        /// their try blocks and return an error Retorno.
        /// </summary>
        private ConfiguracaoServicoNfe confServico;
        /// <summary>
        /// True only after every step of Configurar succeeded; reset to false when any step throws.
        /// ServicoConfigurado reports it.
        /// </summary>
        private bool configuracaoRealizada;


        #region Métodos publicos

        /// <summary>
        /// Função usada para configurar o ElneRia.
        /// </summary>
        /// <param name="xmlConfiguracoes">Xml com as configurações.</param>
        /// <returns>Função retorna um json que identifica se ocorreu tudo certo ou causou erro na execução.</returns>
        public string Configurar(string xmlConfiguracoes)
        {
            try
            {
                IDLog.GravarLog("Configurar => Inicio");
                // The new configuration becomes the shared instance before anything else, so if
                // the certificate lookup below throws, it stays installed while
                // configuracaoRealizada turns false.
                ConfiguracaoServicoNfe.SetInstancia(Funcoes.ConverteXmlStringEmClass<ConfiguracaoServicoNfe>(xmlConfiguracoes));
                confServico = ConfiguracaoServicoNfe.GetInstancia();
                // Uses the serial number from the configuration just loaded, so it must follow the
                // two lines above.
                certificado = CertificadoDigital.ObterCertificado(confServico.certificadoNumeroSerie);
                // ObterFormatacaoUF reads confServico.uf, so this has to run after confServico is
                // assigned.
                formataXml = ObterFormatacaoUF();
                configuracaoRealizada = true;

                // The log switch is applied last, so the start entry above was written under the
                // previous logAtivo setting.
                IDLog.logAtivo = Constantes.BOOLEAN_TRUE.Equals(confServico.ativarLog);
                IDLog.GravarLog($"Configurar => logAtivo:{(IDLog.logAtivo ? "SIM" : "NAO")}");
                // An empty Retorno is the success reply.
                return JsonConvert.SerializeObject(new Retorno());
            }
            catch (Exception ex)
            {
                configuracaoRealizada = false;
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        /// <summary>
        /// Maps a service to a ready-to-run client: the URL comes from ObterUrlServico, and the
        /// matching GetServico method picks the client class from the configured layout version and
        /// UF.
        /// </summary>
        public INfeServicoBase CriarServico(ServicoNFe servico)
        {
            // Resolved before the switch, so a service with zero or several configured endpoints
            // throws here; the null default is reached only for a value with exactly one endpoint
            // and no case below.
            string url = ObterUrlServico(servico);

            switch (servico)
            {
                case ServicoNFe.NFeAutorizacao:
                    return GetServicoAutorizacao(url);
                case ServicoNFe.NfeConsultaProtocolo:
                    return GetServicoConsultaProtocolo(url);
                case ServicoNFe.NfeInutilizacao:
                    return GetServicoInutilizacao(url);
                case ServicoNFe.NfeStatusServico:
                    return GetServicoConsultaStatus(url);
                case ServicoNFe.RecepcaoEvento:
                    return GetServicoRecepcaoEvento(url);
                case ServicoNFe.NFeRetAutorizacao:
                    return GetServicoConsultaRecibo(url);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Fills the SOAP header with the configured UF code and the version string and returns the
        /// same instance, so callers can return it directly. Only the pre-4.00 clients get this
        /// header; the v400 branches return their clients without it.
        /// </summary>
        private INfeServicoComCabecalho GerarCabecalhoServico(INfeServicoComCabecalho servico, VersaoServico versaoServico)
        {
            servico.nfeCabecMsg = new nfeCabecMsg() { cUF = confServico.uf, versaoDados = versaoServico.VersaoServicoParaString() };
            return servico;
        }

        private INfeServicoBase GetServicoConsultaStatus(string url)
        {
            IDLog.GravarLog($"GetServicoConsultaStatus => URL:{url}");

            // Selection: v400 gives NfeStatusServico4 without header; v310 with UF PR gives
            // NfeStatusServico3; v310 with UF BA and model NFe gives NfeStatusServico. Every other
            // combination, for example v310 in BA with a non-NFe model, falls through to
            // NfeStatusServico2.
            if (VersaoServico.v400.Equals(confServico.versaoNfeStatusServico))
                return new NfeStatusServico4(url, certificado, confServico.segundosTimeOut);
            else if (VersaoServico.v310.Equals(confServico.versaoNfeStatusServico))
            {
                if (Estado.PR.Equals(confServico.uf))
                    return GerarCabecalhoServico(new NfeStatusServico3(url, certificado, confServico.segundosTimeOut), confServico.versaoNfeStatusServico);
                else if (Estado.BA.Equals(confServico.uf))
                {
                    if (ModeloDocumento.NFe.Equals(confServico.modeloDocumento))
                        return GerarCabecalhoServico(new NfeStatusServico(url, certificado, confServico.segundosTimeOut), confServico.versaoNfeStatusServico);
                }
            }

            return GerarCabecalhoServico(new NfeStatusServico2(url, certificado, confServico.segundosTimeOut), confServico.versaoNfeStatusServico);
        }

        private INfeServicoBase GetServicoAutorizacao(string url)
        {
            // v400 wins whatever the UF; otherwise only PR with v310 gets NfeAutorizacao3, and all
            // remaining cases use NfeAutorizacao with a header.
            if (VersaoServico.v400.Equals(confServico.versaoNFeAutorizacao))
                return new NfeAutorizacao4(url, certificado, confServico.segundosTimeOut);
            else if (Estado.PR.Equals(confServico.uf))
            {
                if (VersaoServico.v310.Equals(confServico.versaoNFeAutorizacao))
                    return GerarCabecalhoServico(new NfeAutorizacao3(url, certificado, confServico.segundosTimeOut), confServico.versaoNFeAutorizacao);
            }

            return GerarCabecalhoServico(new NfeAutorizacao(url, certificado, confServico.segundosTimeOut), confServico.versaoNFeAutorizacao);
        }

        private INfeServicoBase GetServicoRecepcaoEvento(string url)
        {
            // Only two variants: v400 without header, anything else RecepcaoEvento with header.
            if (VersaoServico.v400.Equals(confServico.versaoRecepcaoEvento))
                return new RecepcaoEvento4(url, certificado, confServico.segundosTimeOut);

            return GerarCabecalhoServico(new RecepcaoEvento(url, certificado, confServico.segundosTimeOut), confServico.versaoRecepcaoEvento);
        }

        private INfeServicoBase GetServicoConsultaRecibo(string url)
        {
            IDLog.GravarLog($"GetServicoConsultaRecibo => URL:{url}");

            // Same shape as authorization: v400 first, then PR with v310 gets NfeRetAutorizacao3,
            // and all other cases use NfeRetAutorizacao.
            if (VersaoServico.v400.Equals(confServico.versaoNFeRetAutorizacao))
                return new NfeRetAutorizacao4(url, certificado, confServico.segundosTimeOut);
            else if (Estado.PR.Equals(confServico.uf))
            {
                if (VersaoServico.v310.Equals(confServico.versaoNFeRetAutorizacao))
                    return GerarCabecalhoServico(new NfeRetAutorizacao3(url, certificado, confServico.segundosTimeOut), confServico.versaoNFeRetAutorizacao);
            }

            return GerarCabecalhoServico(new NfeRetAutorizacao(url, certificado, confServico.segundosTimeOut), confServico.versaoNFeRetAutorizacao);
        }

        private INfeServicoBase GetServicoInutilizacao(string url)
        {
            IDLog.GravarLog($"GetServicoInutilizacao => URL:{url}");

            // Same table as the status service: v400, then PR with v310, then BA with v310 and
            // model NFe. Every other case uses NfeInutilizacao2.
            if (VersaoServico.v400.Equals(confServico.versaoNfeInutilizacao))
                return new NfeInutilizacao4(url, certificado, confServico.segundosTimeOut);
            else if (VersaoServico.v310.Equals(confServico.versaoNfeInutilizacao))
            {
                if (Estado.PR.Equals(confServico.uf))
                {
                    return GerarCabecalhoServico(new NfeInutilizacao3(url, certificado, confServico.segundosTimeOut), confServico.versaoNfeInutilizacao);
                }
                else if (Estado.BA.Equals(confServico.uf))
                {
                    if (ModeloDocumento.NFe.Equals(confServico.modeloDocumento))
                        return GerarCabecalhoServico(new NfeInutilizacao(url, certificado, confServico.segundosTimeOut), confServico.versaoNfeInutilizacao);
                }
            }

            return GerarCabecalhoServico(new NfeInutilizacao2(url, certificado, confServico.segundosTimeOut), confServico.versaoNfeInutilizacao);
        }

        private INfeServicoBase GetServicoConsultaProtocolo(string url)
        {
            IDLog.GravarLog($"GetServicoConsultaProtocolo => URL:{url}");

            // Same table again: v400 gives NfeConsulta4, PR with v310 gives NfeConsulta3, BA with
            // v310 and NFe gives NfeConsulta. Anything else gives NfeConsulta2.
            if (VersaoServico.v400.Equals(confServico.versaoNfeConsultaProtocolo))
                return new NfeConsulta4(url, certificado, confServico.segundosTimeOut);
            else if (VersaoServico.v310.Equals(confServico.versaoNfeConsultaProtocolo))
            {
                if (Estado.PR.Equals(confServico.uf))
                {
                    return GerarCabecalhoServico(new NfeConsulta3(url, certificado, confServico.segundosTimeOut), confServico.versaoNfeConsultaProtocolo);
                }
                else if (Estado.BA.Equals(confServico.uf))
                {
                    if (ModeloDocumento.NFe.Equals(confServico.modeloDocumento))
                        return GerarCabecalhoServico(new NfeConsulta(url, certificado, confServico.segundosTimeOut), confServico.versaoNfeConsultaProtocolo);
                }
            }

            return GerarCabecalhoServico(new NfeConsulta2(url, certificado, confServico.segundosTimeOut), confServico.versaoNfeConsultaProtocolo);
        }

        /// <summary>
        /// Função usada para consultar o status do serviço da sefaz.
        /// </summary>
        /// <returns>Função retorna um json que identifica se ocorreu tudo certo ou causou erro na execução.</returns>
        public string ConsultarStatusServico()
        {
            try
            {
                // Runs the concentration step first with no connection data. Its JSON result is
                // discarded, and it catches its own exceptions, so the status query goes on
                // whatever it returns.
                this.RealizarConcentracao(String.Empty);
                IDLog.GravarLog("ConsultarStatusServico => Inicio");
                // Converts the configured enum version into the layout string placed in the versao
                // attribute.
                var versaoLayout = ServicoNFe.NfeStatusServico.VersaoServicoParaString(this.confServico.versaoNfeStatusServico);
                // The request is built from configuration only; no caller input is involved.
                var xml = ExtconsStatServ.ObterXmlString(new consStatServ() { cUF = confServico.uf, tpAmb = confServico.tipoAmbiente, versao = versaoLayout });
                Utils.Validador.Valida(ServicoNFe.NfeStatusServico, TipoRecepcaoEvento.Nenhum, this.confServico.versaoNfeStatusServico, xml, true);
                // Accents are removed from the reply text before it is wrapped in Retorno.
                return JsonConvert.SerializeObject(new Retorno(Utils.Funcoes.RemoverAcentuacao(this.GetXmlStatusServico(versaoLayout, xml))));
            }
            catch (Exception ex)
            {
                // When there is an inner exception, its message is logged as well, before the
                // error Retorno is built.
                IDLog.GravarLog(ex.Message);
                if (ex.InnerException != null)
                    IDLog.GravarLog(ex.InnerException.Message);

                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        public string Autorizar(string xmlEnvio)
        {
            try
            {
                IDLog.GravarLog("Autorizar => Inicio");
                var versaoLayout = ServicoNFe.NFeAutorizacao.VersaoServicoParaString(confServico.versaoNFeAutorizacao);
                // The UF formatter rewrites the caller's XML first, so validation and sending both
                // see the formatted version.
                xmlEnvio = formataXml.GetXmlEnvioFormatado(xmlEnvio);
                Utils.Validador.Valida(ServicoNFe.NFeAutorizacao, TipoRecepcaoEvento.Nenhum, confServico.versaoNFeAutorizacao, xmlEnvio, true);

                // String.Replace renames every retConsReciNFe occurrence in the reply text,
                // opening and closing tags alike, so a retConsReciNFe reply reaches the caller
                // labelled retEnviNFe.
                return JsonConvert.SerializeObject(new Retorno(this.GetXmlAutorizacao(versaoLayout, xmlEnvio).Replace("retConsReciNFe", "retEnviNFe")));
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        public string Cancelar(string xmlEnvio)
        {
            // This log entry is written outside any try block; the event itself goes through
            // RecepcaoEvento, which catches its own errors.
            IDLog.GravarLog("Cancelar => Inicio");
            return this.RecepcaoEvento(TipoRecepcaoEvento.Cancelamento, xmlEnvio);
        }

        /// <summary>
        /// Função usada para gerar e enviar o xml de carta de correção.
        /// </summary>
        /// <param name="xmlEnvio">Informações do xml de carta de correção.</param>
        /// <returns>Função retorna um json que identifica se ocorreu tudo certo ou causou erro na execução.</returns>
        public string CartaCorrecao(string xmlEnvio)
        {
            IDLog.GravarLog("CartaCorrecao => Inicio");
            // Same event path as Cancelar; only the event type used for logging and schema
            // validation differs.
            return this.RecepcaoEvento(TipoRecepcaoEvento.CartaCorrecao, xmlEnvio);
        }

        /// <summary>
        /// Função usada para consultar alguma NFE na sefaz.
        /// </summary>
        /// <param name="chave">Chave da NFE</param>
        /// <returns>Função retorna um json que identifica se ocorreu tudo certo ou causou erro na execução.</returns>
        public string ConsultarNota(string chave)
        {
            try
            {
                // Null, empty or whitespace-only keys are rejected before any XML is built.
                if (string.IsNullOrWhiteSpace(chave))
                    throw new Exception("Chave da NFE não informada para consulta");

                IDLog.GravarLog($"ConsultarNota => {chave}");

                var versaoLayout = ServicoNFe.NfeConsultaProtocolo.VersaoServicoParaString(confServico.versaoNfeConsultaProtocolo);
                var xmlDadosServico = ExtconsSitNFe.ObterXmlString(new consSitNFe() { versao = versaoLayout, tpAmb = confServico.tipoAmbiente, chNFe = chave });
                Utils.Validador.Valida(ServicoNFe.NfeConsultaProtocolo, TipoRecepcaoEvento.Nenhum, confServico.versaoNfeConsultaProtocolo, xmlDadosServico, true);
                return JsonConvert.SerializeObject(new Retorno(Utils.Funcoes.RemoverAcentuacao(this.GetXmlConsultaProtocolo(versaoLayout, xmlDadosServico))));
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        /// <summary>
        /// Função usada para consultar um recibo na sefaz.
        /// </summary>
        /// <param name="recibo">Número do recibo.</param>
        /// <returns>Função retorna um json que identifica se ocorreu tudo certo ou causou erro na execução.</returns>
        public string ConsultarRecibo(string recibo)
        {
            try
            {
                IDLog.GravarLog($"ConsultarRecibo => {recibo}");

                var versaoLayout = ServicoNFe.NFeRetAutorizacao.VersaoServicoParaString(confServico.versaoNFeRetAutorizacao);
                // The receipt number goes into nRec as given; no null or empty check is made here.
                var xmlDadosServico = ExtconsReciNFe.ObterXmlString(new consReciNFe() { versao = versaoLayout, tpAmb = confServico.tipoAmbiente, nRec = recibo });
                return JsonConvert.SerializeObject(new Retorno(Utils.Funcoes.RemoverAcentuacao(this.GetXmlNFeRetAutorizacao(versaoLayout, xmlDadosServico))));
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        /// <summary>
        /// Função usada para enviar um email.
        /// </summary>
        /// <param name="xml">Xml com informações do email.</param>
        /// <returns>Função retorna um json que identifica se ocorreu tudo certo ou causou erro na execução.</returns>
        public string EnviarEmail(string xml)
        {
            try
            {
                IDLog.GravarLog("EnviarEmail => Inicio");
                // The result of Enviar is serialized as returned, without wrapping it in a new
                // Retorno.
                return JsonConvert.SerializeObject(Funcoes.ConverteXmlStringEmClass<Email>(xml).Enviar());
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        /// <summary>
        /// Função usada para inutilizar uma faixa de NFE.
        /// </summary>
        /// <param name="xmlInutilizacao">Informações do xml de inutilização.</param>
        /// <returns>Função retorna um json que identifica se ocorreu tudo certo ou causou erro na execução.</returns>
        public string Inutilizar(string xmlInutilizacao)
        {
            try
            {
                IDLog.GravarLog("Inutilizar => Inicio");
                var versaoLayout = ServicoNFe.NfeInutilizacao.VersaoServicoParaString(confServico.versaoNfeInutilizacao);
                // The caller's XML is validated as given; unlike Autorizar and the events, no UF
                // formatter is applied.
                Utils.Validador.Valida(ServicoNFe.NfeInutilizacao, TipoRecepcaoEvento.Nenhum, confServico.versaoNfeInutilizacao, xmlInutilizacao, true);

                IDLog.GravarLog("Inutilizar => dadosInutilizacao");
                return JsonConvert.SerializeObject(new Retorno(this.GetXmlInutilizacao(versaoLayout, xmlInutilizacao)));
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        /// <summary>
        /// Função usada para gerar uma imagem de QRCode através das informações do xml.
        /// </summary>
        /// <param name="xml">Xml com as informações da imagem.</param>
        /// <param name="csc">Csc usado para gerar o código.</param>
        /// <param name="token">Token usado para gerar o código.</param>
        /// <param name="urlQRCode">Url de consulta QR Code.</param>
        /// <param name="urlSefaz">Url da sefaz.</param>
        /// <returns>Função retorna um json que identifica se ocorreu tudo certo ou causou erro na execução.</returns>
        public string GerarQRCode(string xml, string csc, string token, string urlQRCode, string urlSefaz)
        {
            try
            {
                IDLog.GravarLog("GerarQRCode => inicio");
                // All inputs go straight to GeracaoQRCode.GerarConteudo and no configuration field
                // is read, so this works before Configurar.
                return JsonConvert.SerializeObject(new Retorno(GeracaoQRCode.GerarConteudo(xml, csc, token, urlQRCode, urlSefaz)));
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        /// <summary>
        /// Função acessada pelo sistema para validar se o serviço foi configurado corretamente.
        /// </summary>
        /// <returns>Retorna um inteiro. 0 = Erro ou 1 = Sucesso</returns>
        public string ServicoConfigurado()
        {
            // The payload is Constantes.BOOLEAN_TRUE or BOOLEAN_FALSE as text, reflecting whether
            // the last Configurar call completed.
            return JsonConvert.SerializeObject(new Retorno(string.Format("{0}", configuracaoRealizada ? Constantes.BOOLEAN_TRUE : Constantes.BOOLEAN_FALSE)));
        }

        /// <summary>
        /// Função usada para validar a configuração de envio de email, informando um email para teste.
        /// </summary>
        /// <param name="xml">Email para validação.</param>
        public string ValidarComunicaoEmail(string xml)
        {
            try
            {
                IDLog.GravarLog("ValidarComunicaoEmail => Inicio");
                // Same pattern as EnviarEmail, calling ValidarConexao instead of Enviar.
                return JsonConvert.SerializeObject(Funcoes.ConverteXmlStringEmClass<Email>(xml).ValidarConexao());
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        public string ImprimirDanfe(string xml, string caminhoLogo, string acao, string caminhoPDF)
        {
            try
            {
                // The NFe namespace is stripped by text replacement before deserializing, so the
                // classes are read without a namespace. The form is shown without waiting (unless it
                // already closed itself after writing the PDF), and an empty JSON string is
                // returned right away.
                var frmDanfe = new FrmDanfe(xml.Replace("xmlns=\"http://www.portalfiscal.inf.br/nfe\"", "").XmlStringParaClasse<RetornoNfeProc>(), caminhoLogo, acao, caminhoPDF);
                if (!frmDanfe.IsDisposed)
                    frmDanfe.Show();

                return JsonConvert.SerializeObject(string.Empty);
            }
            catch (Exception ex)
            {
                // String interpolation uses ToString, so the innermost exception is logged with
                // its type, message and stack trace.
                IDLog.GravarLog($"Erro: {ex.GetBaseException()}");
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        public string CancelarReciboBlocoX(string numeroSerialCertificado, string recibo, string urlWebServiceTransmissao)
        {
            try
            {
                // With carregarArquivo false, the recibo argument is XML text, and the returned
                // value is the signed XML text rather than a file name; that text is what
                // CancelarArquivo receives.
                var nomeArquivoRecibo = RealizarAssinaturaXml(numeroSerialCertificado, recibo, false);

                // A new SOAP client is built on every call against the caller-supplied URL, with
                // the binding from Funcoes.GetBasicHttpBinding.
                var webService = new BlocoXSoapClient(Funcoes.GetBasicHttpBinding(), new EndpointAddress(urlWebServiceTransmissao));
                // The reply is parsed into RespostaManutencao and serialized to JSON, and that
                // JSON string becomes the Retorno payload, so callers get JSON nested inside JSON.
                return JsonConvert.SerializeObject(new Retorno(JsonConvert.SerializeObject(Funcoes.ConverteXmlStringEmClass<RespostaManutencao>(webService.CancelarArquivo(nomeArquivoRecibo)))));
            }
            catch (Exception ex)
            {
                // Exact type comparison: the generic connection message is returned only when the
                // innermost exception is a WebException itself, not a subclass. Other failures
                // keep their own message.
                if (typeof(WebException) == ex.GetBaseException().GetType())
                    return JsonConvert.SerializeObject(new Retorno(new Exception("Falha de conexão com o servidor da sefaz!")));

                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        /// <summary>
        /// Same flow as CancelarReciboBlocoX, calling ReprocessarArquivo instead.
        /// </summary>
        public string ReprocessarReciboBlocoX(string numeroSerialCertificado, string recibo, string urlWebServiceTransmissao)
        {
            try
            {
                var nomeArquivoRecibo = RealizarAssinaturaXml(numeroSerialCertificado, recibo, false);

                var webService = new BlocoXSoapClient(Funcoes.GetBasicHttpBinding(), new EndpointAddress(urlWebServiceTransmissao));
                return JsonConvert.SerializeObject(new Retorno(JsonConvert.SerializeObject(Funcoes.ConverteXmlStringEmClass<RespostaManutencao>(webService.ReprocessarArquivo(nomeArquivoRecibo)))));
            }
            catch (Exception ex)
            {
                if (typeof(WebException) == ex.GetBaseException().GetType())
                    return JsonConvert.SerializeObject(new Retorno(new Exception("Falha de conexão com o servidor da sefaz!")));

                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        /// <summary>
        /// Same flow as CancelarReciboBlocoX, calling ConsultarProcessamentoArquivo instead.
        /// </summary>
        public string ConsultarReciboBlocoX(string numeroSerialCertificado, string recibo, string urlWebServiceTransmissao)
        {
            try
            {
                var nomeArquivoRecibo = this.RealizarAssinaturaXml(numeroSerialCertificado, recibo, false);

                var webService = new BlocoXSoapClient(Funcoes.GetBasicHttpBinding(), new EndpointAddress(urlWebServiceTransmissao));
                return JsonConvert.SerializeObject(new Retorno(JsonConvert.SerializeObject(Funcoes.ConverteXmlStringEmClass<RespostaManutencao>(webService.ConsultarProcessamentoArquivo(nomeArquivoRecibo)))));
            }
            catch (Exception ex)
            {
                if (typeof(WebException) == ex.GetBaseException().GetType())
                    return JsonConvert.SerializeObject(new Retorno(new Exception("Falha de conexão com o servidor da sefaz!")));

                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        public string TransmitirArquivoBlocoX(string numeroSerialCertificado, string caminhoArquivoXml, string urlWebServiceTransmissao)
        {
            try
            {
                // Signing reads the file at caminhoArquivoXml, writes an _ASSINADO.xml copy beside
                // it and deletes the original. From here on, only the signed copy exists on disk.
                var nomeArquivoAssinado = this.RealizarAssinaturaXml(numeroSerialCertificado, caminhoArquivoXml, true);

                // The signed file is compressed by Funcoes.ComprimirArquivo, and the bytes of the
                // file at the path it returns are what is sent.
                Byte[] bytesArquivo = File.ReadAllBytes(Funcoes.ComprimirArquivo(nomeArquivoAssinado));

                var webService = new BlocoXSoapClient(Funcoes.GetBasicHttpBinding(), new EndpointAddress(urlWebServiceTransmissao));
                var retornoXml = webService.TransmitirArquivo(bytesArquivo);

                // Every "Envio" in the path is replaced, directory names included; for example,
                // Envio\Estoque_Envio.xml becomes Retorno\Estoque_Retorno.xml. The directory is
                // created before saving.
                var arquivoRetorno = caminhoArquivoXml.Replace("Envio", "Retorno");
                Funcoes.CriarDiretorio(Path.GetDirectoryName(arquivoRetorno));
                Funcoes.SalvarArquivo(arquivoRetorno, retornoXml);
                // The signed file is deleted only after a reply arrived and was saved. If the
                // transmission throws, the signed copy stays on disk while the original is already
                // gone.
                Funcoes.ExcluirArquivo(nomeArquivoAssinado);

                var respostaTransmissao = Funcoes.ConverteXmlStringEmClass<Resposta>(retornoXml);
                // The reply file is already saved before ValidarCodigoProcessamento runs, so it is
                // kept whatever that check decides.
                respostaTransmissao.ValidarCodigoProcessamento();

                return JsonConvert.SerializeObject(new Retorno(JsonConvert.SerializeObject(respostaTransmissao)));
            }
            catch (Exception ex)
            {
                if (typeof(WebException) == ex.GetBaseException().GetType())
                    return JsonConvert.SerializeObject(new Retorno(new Exception("Falha de conexão com o servidor da sefaz!")));

                IDLog.GravarLog($"Erro: {ex.GetBaseException()}");
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        /// <summary>
        /// Adds an enveloped XML-DSig signature. It returns the path of the signed file when
        /// carregarArquivo is true and the input is a path, or the signed XML text when it is false
        /// and the input is XML.
        /// </summary>
        private string RealizarAssinaturaXml(string numeroSerialCertificado, string caminhoArquivoXml, bool carregarArquivo)
        {
            // Turns logging on for the whole process; the flag stays on after this call returns.
            IDLog.logAtivo = true;
            var nomeArquivoAssinado = string.Empty;
            // Whitespace between elements is dropped on load, so indentation in the input does not
            // become part of the signed content.
            var xmlDoc = new XmlDocument() { PreserveWhitespace = false };

            if (carregarArquivo)
                xmlDoc.Load(caminhoArquivoXml);
            else
                xmlDoc.LoadXml(caminhoArquivoXml);

            IDLog.GravarLog($"ObterCertificado({numeroSerialCertificado})");
            // The second argument only picks the wording of the not-found error. It is Redução Z
            // when the path or text contains that fixed folder phrase, and Estoque otherwise.
            var certificado = this.ObterCertificado(numeroSerialCertificado, caminhoArquivoXml.Contains("Recibos dos Arquivos com Informações da Redução Z do PAF-ECF"));

            var signedXml = new SignedXml(xmlDoc);
            signedXml.SigningKey = certificado.PrivateKey;

            var reference = new Reference();
            // An empty Uri references the whole document.
            reference.Uri = string.Empty;

            // The enveloped transform excludes the signature element from the digest, so appending
            // it after ComputeSignature keeps the digest valid; C14N canonicalizes the content
            // before hashing.
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(new XmlDsigC14NTransform());

            signedXml.AddReference(reference);

            var keyInfo = new KeyInfo();
            // Embeds the signing certificate in the signature's KeyInfo.
            keyInfo.AddClause(new KeyInfoX509Data(certificado));
            signedXml.KeyInfo = keyInfo;
            signedXml.ComputeSignature();

            // Walks down the last-child chain from the root until a node named Mensagem, and the
            // signature goes into that node's parent. For Root containing A then Mensagem,
            // Mensagem is found at once and the signature is appended to Root. If no Mensagem lies
            // on that chain, the walk ends at null and the ParentNode access throws.
            var xmlRetorno = xmlDoc.DocumentElement.LastChild;
            while (xmlRetorno != null && xmlRetorno.Name != "Mensagem")
            {
                xmlRetorno = xmlRetorno.LastChild;
            }

            xmlRetorno = xmlRetorno.ParentNode;

            // append the signature to the XML
            IDLog.GravarLog("Adicionando assinatura");
            xmlRetorno.AppendChild(xmlDoc.ImportNode(signedXml.GetXml(), true));

            if (carregarArquivo)
            {
                var caminhoDiretorio = Path.GetDirectoryName(caminhoArquivoXml);
                Funcoes.ValidarContraBarraFinal(ref caminhoDiretorio);

                // Example: pasta\Estoque.xml gives pasta\Estoque_ASSINADO.xml; any earlier file
                // with that name is deleted first.
                nomeArquivoAssinado = $"{caminhoDiretorio}{Path.GetFileNameWithoutExtension(caminhoArquivoXml)}_ASSINADO.xml";
                Funcoes.ExcluirArquivo(nomeArquivoAssinado);
                // Saved without indentation, which would add whitespace to the signed content.
                xmlDoc.PreserveWhitespace = true;
                xmlDoc.Save(nomeArquivoAssinado);

                // The unsigned input file is deleted once the signed copy is saved.
                Funcoes.ExcluirArquivo(caminhoArquivoXml);

                return nomeArquivoAssinado;
            }

            // Text mode returns the signed document without touching disk.
            return xmlDoc.OuterXml;
        }

        public string GerarPDFBoletos(string json)
        {
            try
            {
                // The same JSON is used twice: deserialized here for the connection data and file
                // name, then sent whole as the request body.
                var remessaDto = JsonConvert.DeserializeObject<RemessaDTO>(json);
                // The path is appended only on the deserialized object; the JSON sent below still
                // carries the original base URL.
                remessaDto.dadosConexao.url = $"{remessaDto.dadosConexao.url}/boleto/obterDadosPDF";

                var request = WebRequest.Create(remessaDto.dadosConexao.url);
                request.Method = "POST";
                request.ContentType = "application/json";
                // The header value is the Base64 of usuario:senha in UTF-8; for usuario a and
                // senha b it is YTpi.
                request.Headers.Add("Authorization", Convert.ToBase64String(Encoding.UTF8.GetBytes($@"{remessaDto.dadosConexao.usuario}:{remessaDto.dadosConexao.senha}")));

                var dadosJson = Encoding.UTF8.GetBytes(json);
                // ContentLength is the UTF-8 byte count, which is larger than the string length
                // when the JSON has accented characters.
                request.ContentLength = dadosJson.Length;

                using (var dataStream = request.GetRequestStream())
                {
                    dataStream.Write(dadosJson, 0, dadosJson.Length);
                }

                var reader = new StreamReader(request?.GetResponse()?.GetResponseStream(), Encoding.UTF8);
                var retornoPDF = JsonConvert.DeserializeObject<RetornoPDFDTO>(reader.ReadToEnd());
                // Closing the reply frees its connection; unclosed replies use up the connections
                // the process may open to the server, and later calls wait until they time out.
                reader.Close();

                // A reply rejected by ValidarSucesso becomes an exception carrying detalhamento,
                // which the catch turns into an error Retorno.
                if (!retornoPDF.ValidarSucesso())
                    throw new Exception(retornoPDF.detalhamento);
                    
                // The PDF bytes from the reply are written to nomeArquivoPDF, replacing any
                // existing file.
                this.SalvarArquivoPDF(remessaDto.nomeArquivoPDF, retornoPDF.dados);

                return JsonConvert.SerializeObject(new Retorno());
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        public string TransmitirBoletos(string json)
        {
            try
            {
                var remessaDto = JsonConvert.DeserializeObject<RemessaDTO>(json);
                // Same request pattern as GerarPDFBoletos, against the salvar path, with the whole
                // input JSON as the body.
                remessaDto.dadosConexao.url = $"{remessaDto.dadosConexao.url}/boleto/salvar";

                var request = WebRequest.Create(remessaDto.dadosConexao.url);
                request.Method = "POST";
                request.ContentType = "application/json";
                request.Headers.Add("Authorization", Convert.ToBase64String(Encoding.UTF8.GetBytes($@"{remessaDto.dadosConexao.usuario}:{remessaDto.dadosConexao.senha}")));

                var dadosJson = Encoding.UTF8.GetBytes(json);
                request.ContentLength = dadosJson.Length;

                using (var dataStream = request.GetRequestStream())
                {
                    dataStream.Write(dadosJson, 0, dadosJson.Length);
                }

                var reader = new StreamReader(request?.GetResponse()?.GetResponseStream(), Encoding.UTF8);
                // The reply is parsed as a JSON array of RetornoDTO items.
                var listaRetornoDto = JsonConvert.DeserializeObject<List<RetornoDTO>>(reader.ReadToEnd());
                reader.Close();

                // NullValueHandling.Ignore omits null members from the output, including nulls
                // inside the RetornoDTO items.
                return JsonConvert.SerializeObject(new Retorno(listaRetornoDto), new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        public string ConsultarProdutoIBPT(string xmlDadosProduto)
        {
            try
            {
                // This sets TLS 1.2 for the whole process, not only this request, so later
                // connections made through ServicePointManager use it too.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // ProdutoIBPT serves both as query input here and as the reply shape below;
                // GetUrlConsulta builds the URL from the input fields.
                var produtoIBPT = Funcoes.ConverteXmlStringEmClass<ProdutoIBPT>(xmlDadosProduto);

                var request = WebRequest.Create(produtoIBPT.GetUrlConsulta());
                // On a 6000 ms timeout, the catch turns the English timeout message into
                // Portuguese.
                request.Timeout = 6000;
                request.Method = "GET";

                var response = request.GetResponse() as HttpWebResponse;
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new Exception("Produto não encontrado!");

                using (var stream = response.GetResponseStream())
                {

                    var reader = new StreamReader(stream, Encoding.UTF8);
                    // HTML entities are decoded before JSON parsing, so &amp; in the body becomes
                    // &.
                    var produtoServico = JsonConvert.DeserializeObject<ProdutoIBPT>(WebUtility.HtmlDecode(reader.ReadToEnd()));

                    // A reply without codigo counts as not found.
                    if (string.IsNullOrWhiteSpace(produtoServico.codigo))
                        throw new Exception("Produto não encontrado!");

                    return JsonConvert.SerializeObject(new Retorno(JsonConvert.SerializeObject(produtoServico), string.Empty));
                }
            }
            catch (Exception ex)
            {
                var retorno = new Retorno();
                // Only the exception message is kept, translated by ObterDescricaoExcecaoWeb with
                // the product wording for a 404.
                retorno.AtualizarFalha(ObterDescricaoExcecaoWeb(ex.Message, false), string.Empty);
                return JsonConvert.SerializeObject(retorno);
            }
        }

        public string GerarMD5(string valor)
        {
            try
            {
                // Null input is hashed as an empty string.
                return JsonConvert.SerializeObject(new Retorno(Funcoes.GerarHashMD5(valor ?? string.Empty), string.Empty));
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        public string GerarHash(string valor)
        {
            // Unlike most public methods, this one has no try/catch, so any exception from
            // GerarHashSha1 reaches the caller instead of becoming an error Retorno. Null is
            // passed on as is, unlike in GerarMD5.
            return JsonConvert.SerializeObject(new Retorno(Funcoes.GerarHashSha1(valor), string.Empty));
        }

        public string ObterLocalizacao(string url, string cep)
        {
            try
            {

                if (string.IsNullOrWhiteSpace(url))
                    throw new Exception("URL não informada!");

                if (string.IsNullOrWhiteSpace(cep))
                    throw new Exception("CEP não informado!");

                // The CEP is appended right after the base URL, so the base must end where the CEP
                // belongs: a base ending in a slash plus 12345678 gives that base, then
                // 12345678?format=xml.
                url = $"{url}{cep}?format=xml";

                var request = WebRequest.Create(url);
                // On a 5000 ms timeout, the catch turns the timeout message into Portuguese.
                request.Timeout = 5000;
                request.Method = "GET";

                var response = request.GetResponse() as HttpWebResponse;
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new Exception("Não foi possível obter os dados da localização!");

                using (var stream = response.GetResponseStream())
                {
                    var reader = new StreamReader(stream, Encoding.UTF8);
                    // The body is HTML-decoded and parsed as XML; its root element holds the
                    // fields read below.
                    var dadosLocalizacao = XElement.Parse(WebUtility.HtmlDecode(reader.ReadToEnd()));

                    // A reply without cidade_info makes the nested Element call below throw, and
                    // that ends in the catch as a failure reply with the message unchanged.
                    var localizacao = new Localizacao()
                    {
                        bairro = Funcoes.GetValorXElement(dadosLocalizacao.Element("bairro"), string.Empty),
                        cep = Funcoes.GetValorXElement(dadosLocalizacao.Element("cep"), string.Empty),
                        logradouro = Funcoes.GetValorXElement(dadosLocalizacao.Element("logradouro"), string.Empty),
                        municipioCodigoIbge = Funcoes.GetValorXElement(dadosLocalizacao.Element("cidade_info").Element("codigo_ibge"), string.Empty),
                        municipioNome = Funcoes.GetValorXElement(dadosLocalizacao.Element("cidade"), string.Empty),
                        uf = Funcoes.GetValorXElement(dadosLocalizacao.Element("estado"), string.Empty)
                    };

                    return JsonConvert.SerializeObject(new Retorno(JsonConvert.SerializeObject(localizacao), string.Empty));
                }
            }
            catch (Exception ex)
            {
                var retorno = new Retorno();
                // Same translation as the IBPT query, but with the CEP wording for a 404.
                retorno.AtualizarFalha(ObterDescricaoExcecaoWeb(ex.Message, true), string.Empty);
                return JsonConvert.SerializeObject(retorno);
            }
        }

        public string RealizarConcentracao(string jsonDadosConexao)
        {
            try
            {
                // Applies the connection settings to SessaoFactory before any DAO is created
                // below.
                var configuracaoConcentracao = JsonConvert.DeserializeObject<ConfiguracaoConcentracao>(jsonDadosConexao);
                SessaoFactory.AtualizarConfiguracao(configuracaoConcentracao);

                IDLog.logAtivo = configuracaoConcentracao.ativarLog;

                // Passes the transactions and manual notes listed as not concentrated, plus the
                // ECF number and series, to ConcentrarTransacoes; its result becomes the Retorno
                // payload.
                return JsonConvert.SerializeObject(new Retorno(new TransacaoService().ConcentrarTransacoes(new Persistencia.Daos.DaoTransacao().ListarNaoConcentradas(),
                    new Persistencia.Daos.DaoNotaManual().ListarNaoConcentradas(), configuracaoConcentracao.numeroEcf, configuracaoConcentracao.serieEcf)));
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, is logged before the error
                // Retorno is built.
                IDLog.GravarLog($"Falha na concentração de dados: {ex}");
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }
        #endregion

        #region Métodos privados

        /// <summary>
        /// Delegates to CriarServico, so the client class and the URL come from confServico for
        /// that service.
        /// </summary>
        private INfeServicoBase GetWS(ServicoNFe servico, string versaoServico)
        {
            return CriarServico(servico);
        }

        private string GetXmlStatusServico(string versaoServico, string xml)
        {
            // Each GetXml helper parses the request text into an XmlDocument, runs it through a
            // newly created client and returns the reply's outer XML.
            var xmlDoc = Utils.Funcoes.CriarXmlDocument(xml);
            return (this.GetWS(ServicoNFe.NfeStatusServico, versaoServico)).Execute(xmlDoc).OuterXml;
        }

        private string GetXmlAutorizacao(string versaoServico, string xml)
        {
            var xmlDoc = Utils.Funcoes.CriarXmlDocument(xml);
            return (this.GetWS(ServicoNFe.NFeAutorizacao, versaoServico)).Execute(xmlDoc).OuterXml;
        }

        private string GetXmlRecepcaoEvento(string versaoServico, string xml)
        {
            var xmlDoc = Utils.Funcoes.CriarXmlDocument(xml);
            return (this.GetWS(ServicoNFe.RecepcaoEvento, versaoServico)).Execute(xmlDoc).OuterXml;
        }

        private string GetXmlInutilizacao(string versaoServico, string xml)
        {
            var xmlDoc = Utils.Funcoes.CriarXmlDocument(xml);
            return (this.GetWS(ServicoNFe.NfeInutilizacao, versaoServico)).Execute(xmlDoc).OuterXml;
        }

        private string GetXmlConsultaProtocolo(string versaoServico, string xml)
        {
            var xmlDoc = Utils.Funcoes.CriarXmlDocument(xml);
            return (this.GetWS(ServicoNFe.NfeConsultaProtocolo, versaoServico)).Execute(xmlDoc).OuterXml;
        }

        private string GetXmlNFeRetAutorizacao(string versaoServico, string xml)
        {
            var xmlDoc = Utils.Funcoes.CriarXmlDocument(xml);
            return (this.GetWS(ServicoNFe.NFeRetAutorizacao, versaoServico)).Execute(xmlDoc).OuterXml;
        }

        private FormataXml ObterFormatacaoUF()
        {
            // AM needs the environment type for its formatter, PR has its own, and every other UF
            // gets the base FormataXml.
            switch (confServico.uf)
            {
                case Estado.AM:
                    return new FormataXmlAM(confServico.tipoAmbiente);
                case Estado.PR:
                    return new FormataXmlPR();
                default:
                    return new FormataXml();
            }
        }

        private string ObterUrlServico(ServicoNFe servico)
        {
            // All five criteria must match: UF, service, environment, the version configured for
            // this service, and the document model.
            var urlWebServico = (from d in confServico.enderecosSefaz
                                 where d.estado == confServico.uf && d.servicoNFe == servico &&
                                 d.tipoAmbiente == confServico.tipoAmbiente &&
                                 d.versaoServico == confServico.ObterVersaoServico(servico) &&
                                 d.modeloDocumento == confServico.modeloDocumento
                                 select d.url);

            // Materialized once, so counting and reading do not run the query twice.
            IList<string> listaWebServico = urlWebServico as IList<string> ?? urlWebServico.ToList();
            // Exactly one match is required. None gives the descriptive unavailability message,
            // and two or more throw, as with a duplicated entry in enderecosSefaz.
            switch (listaWebServico.Count())
            {
                case 0:
                    throw new Exception(MensagemServicoNaoDisponivel(servico));
                case 1:
                    return listaWebServico.FirstOrDefault();
                default:
                    throw new Exception("A função ObterUrlServico obteve mais de um resultado!");
            }
        }

        /// <summary>
        /// Builds the message from the configured service version, UF, environment, emission type
        /// and model, each converted by its string helper.
        /// </summary>
        private string MensagemServicoNaoDisponivel(ServicoNFe servico)
        {
            return $"Serviço {servico}, versão {servico.VersaoServicoParaString(confServico.ObterVersaoServico(servico))}, " +
                                             $"não disponível para a UF {confServico.uf}, no ambiente de " +
                                             $"{Auxiliar.TpAmbParaString(confServico.tipoAmbiente)} para emissão tipo {confServico.tipoEmissao.TipoEmissaoParaString()}, " +
                                             $"documento: {confServico.modeloDocumento.ModeloDocumentoParaString()}!";
        }

        /// <summary>
        /// Shared path for cancellation and correction letter: format, validate for the given event
        /// type, send to the event service and wrap the reply.
        /// </summary>
        private string RecepcaoEvento(TipoRecepcaoEvento tipoRecepcaoEvento, string xmlEnvio)
        {
            try
            {
                IDLog.GravarLog($"RecepcaoEvento => {tipoRecepcaoEvento}");
                var versaoLayout = ServicoNFe.RecepcaoEvento.VersaoServicoParaString(confServico.versaoRecepcaoEvento);
                // The same formatter method runs for every event type, correction letters
                // included.
                xmlEnvio = formataXml.GetXmlCancelamentoFormatado(xmlEnvio);

                IDLog.GravarLog("RecepcaoEvento => Validar Schema");
                Utils.Validador.Valida(ServicoNFe.RecepcaoEvento, tipoRecepcaoEvento, confServico.versaoRecepcaoEvento, xmlEnvio, true);

                IDLog.GravarLog("RecepcaoEvento => Execute");
                return JsonConvert.SerializeObject(new Retorno(this.GetXmlRecepcaoEvento(versaoLayout, xmlEnvio)));
            }
            catch (Exception ex)
            {
                return JsonConvert.SerializeObject(new Retorno(ex));
            }
        }

        private X509Certificate2 ObterCertificado(string numeroSerial, bool reducaoZ)
        {
            // Searches the current user's personal store; OpenExistingOnly makes Open fail instead
            // of creating the store when it is missing.
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);

            store.Open(OpenFlags.OpenExistingOnly);
            // With validOnly false, expired or untrusted certificates still match by serial
            // number. When several match, the first one is used.
            var certCollection = store.Certificates.Find(X509FindType.FindBySerialNumber, numeroSerial, false);
            if (certCollection.Count == 0)
            {
                throw new Exception($"O certificado digital não foi localizado e o arquivo fiscal de {(reducaoZ ? "Redução Z" : "Estoque")} não foi gerado corretamente e transmitido para a SEFAZ, verifique a configuração do sistema.");
            }

            return certCollection[0];
        }

        private Encoding GetEncodingLatin()
        {
            return Encoding.GetEncoding(Constantes.ENCONDING_BRASIL);
        }

        /// <summary>
        /// FileMode.Create makes a new file or truncates an existing one. After writing, the file
        /// is read back from the start and compared byte by byte with the input; the method ends at
        /// the first mismatch or after the last byte.
        /// </summary>
        private void SalvarArquivoPDF(string nomeArquivo, byte[] dadosPDF)
        {
            using (var fs = new FileStream(nomeArquivo, FileMode.Create))
            {
                for (int i = 0; i < dadosPDF.Length; i++)
                    fs.WriteByte(dadosPDF[i]);

                fs.Seek(0, SeekOrigin.Begin);
                for (int i = 0; i < fs.Length; i++)
                    if (dadosPDF[i] != fs.ReadByte())
                        return;
            }
        }

        /// <summary>
        /// Translates the English texts carried by .NET network exceptions into Portuguese by
        /// substring match, and the first match wins. For example, "The remote server returned an
        /// error: (404) Not Found." becomes "CEP não encontrado!" when consultaCEP is true.
        /// Unmatched messages are returned unchanged.
        /// </summary>
        private string ObterDescricaoExcecaoWeb(string mensagem, bool consultaCEP)
        {
            if (mensagem.Contains("The operation has timed out"))
                mensagem = "A operação excedeu o tempo limite";

            else if (mensagem.Contains("Unable to connect to the remote server"))
                mensagem = "Não foi possível estabelecer conexão com servidor remoto";

            else if (mensagem.Contains("The remote name could not be resolved"))
                mensagem = "Não foi possível realizar conexão com a URL!";

            else if (mensagem.Contains("(404) Not Found"))
                mensagem = consultaCEP ? "CEP não encontrado!" : "Produto não encontrado!";

            return mensagem;
        }
        #endregion
    }
}
