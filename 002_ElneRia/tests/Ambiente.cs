/*
 * Builds the test environment: it finds the test certificate, makes a fresh temporary folder,
 * parses JSON replies, builds configuration XML with one address per service, returns a configured
 * Manager, and signs an element the way NF-e documents are signed. Configurado passes
 * Configuracao's text to Manager.Configurar and fails fast when the reply is not valid. Each call
 * to Certificado reopens the store, so nothing is cached between calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using ElneRia;
using Newtonsoft.Json.Linq;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ElneRia.Tests
{
    /// <summary>
    /// What the tests share: the certificate verificar.sh puts in the CurrentUser/My store, the
    /// configuration XML pointing at the SEFAZ stand-in, temp folders and the replies' JSON.
    /// </summary>
    static class Ambiente
    {
        /// <summary>
        /// Base of every address Endereco builds. The service name and version are appended
        /// directly after it, so it must end with a slash.
        /// </summary>
        public const string Sefaz = "http://127.0.0.1:8085/";

        public static X509Certificate2 Certificado()
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            // Matches subjects containing the name, whether or not the certificate is valid
            // (validOnly false), and takes the first one with a private key. If none is found,
            // First throws InvalidOperationException.
            return store.Certificates.Find(X509FindType.FindBySubjectName, "ElneRia Teste", false).Cast<X509Certificate2>().First(c => c.HasPrivateKey);
        }

        public static string Pasta()
        {
            // Creates a new randomly named folder on each call; nothing here deletes it.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        public static JObject Json(string resposta)
        {
            return JObject.Parse(resposta);
        }

        /// <summary>
        /// versoes lists, for each service, the version; every service gets one address on the
        /// stand-in, named after the service and version.
        /// </summary>
        public static string Configuracao(string serial = null, string uf = "35", string versao = "4.00", int ativarLog = 0, string enderecos = null)
        {
            // Six services, each given an address by Endereco unless enderecos is passed; a passed
            // value is used verbatim.
            var servicos = new[] { "RecepcaoEvento", "NfeInutilizacao", "NfeConsultaProtocolo", "NfeStatusServico", "NFeAutorizacao", "NFeRetAutorizacao" };
            enderecos = enderecos ?? string.Concat(servicos.Select(s => Endereco(s, versao, uf)));
            // Values are interpolated without XML escaping. Configuracao() with no arguments gives
            // uf 35, version 4.00 for every service, and the serial number of the certificate
            // Certificado finds.
            return $@"<ConfiguracaoServicoNfe>
  <ativarLog>{ativarLog}</ativarLog><certificadoNumeroSerie>{serial ?? Certificado().SerialNumber}</certificadoNumeroSerie><segundosTimeOut>30</segundosTimeOut>
  <uf>{uf}</uf><tipoAmbiente>2</tipoAmbiente><tipoEmissao>1</tipoEmissao><modeloDocumento>55</modeloDocumento>
  <versaoRecepcaoEvento>{versao}</versaoRecepcaoEvento><versaoNfeInutilizacao>{versao}</versaoNfeInutilizacao><versaoNfeConsultaProtocolo>{versao}</versaoNfeConsultaProtocolo>
  <versaoNfeStatusServico>{versao}</versaoNfeStatusServico><versaoNFeAutorizacao>{versao}</versaoNFeAutorizacao><versaoNFeRetAutorizacao>{versao}</versaoNFeRetAutorizacao>
  <diretorioSchemas>{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schemas")}</diretorioSchemas>
  <enderecosSefaz>{enderecos}</enderecosSefaz>
</ConfiguracaoServicoNfe>";
        }

        public static string Endereco(string servico, string versao = "4.00", string uf = "35")
        {
            // For example, Endereco("NfeStatusServico") produces a url of the Sefaz base followed
            // by NfeStatusServico4.00.
            return $"<EnderecoServico><estado>{uf}</estado><servicoNFe>{servico}</servicoNFe><tipoAmbiente>2</tipoAmbiente><versaoServico>{versao}</versaoServico><modeloDocumento>55</modeloDocumento><url>{Sefaz}{servico}{versao}</url></EnderecoServico>";
        }

        public static Manager Configurado(string configuracao = null)
        {
            var manager = new Manager();
            var resposta = Json(manager.Configurar(configuracao ?? Configuracao()));
            // If valido is missing, the cast throws; any value other than 1 throws with the
            // reply's mensagem.
            if ((int)resposta["valido"] != 1)
                throw new Exception((string)resposta["mensagem"]);
            return manager;
        }

        /// <summary>
        /// Signs the element with the given Id the way NF-e is signed: enveloped, C14N, the
        /// Signature appended to the element's parent.
        /// </summary>
        public static string Assinar(string xml, string id)
        {
            // PreserveWhitespace keeps whitespace exactly as loaded, so the digest covers the same
            // text a verifier reads.
            var documento = new XmlDocument { PreserveWhitespace = true };
            documento.LoadXml(xml);
            // id is inserted straight into the XPath. If nothing matches, elemento is null and the
            // append after signing throws.
            var elemento = (XmlElement)documento.SelectSingleNode($"//*[@Id='{id}']");
            var assinatura = new SignedXml(documento) { SigningKey = Certificado().PrivateKey };
            var referencia = new Reference($"#{id}");
            // The enveloped transform leaves any Signature out of the digest, so adding the
            // signature afterwards does not change what was signed.
            referencia.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            referencia.AddTransform(new XmlDsigC14NTransform());
            assinatura.AddReference(referencia);
            assinatura.KeyInfo = new KeyInfo();
            assinatura.KeyInfo.AddClause(new KeyInfoX509Data(Certificado()));
            assinatura.ComputeSignature();
            // The signature is appended as the last child of the signed element's parent, which
            // places it as a sibling after that element.
            elemento.ParentNode.AppendChild(documento.ImportNode(assinatura.GetXml(), true));
            return documento.OuterXml;
        }
    }
}
