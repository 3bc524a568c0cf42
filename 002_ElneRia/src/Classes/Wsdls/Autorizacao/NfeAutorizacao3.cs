/*
 * SOAP 1.2 client that posts one XML payload to the lot authorization operation under the
 * NfeAutorizacao3 namespace and returns the reply node. The caller sets nfeCabecMsg before calling
 * Execute. The request is serialized through the recording writer created here, so Xml exposes the
 * last envelope sent.
 */
using ElneRia.Interfaces;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace ElneRia.Classes.Wsdls.Autorizacao
{
    /// <summary>
    /// Authorization of a lot (enviNFe) for PR, layout 3.10, with the nfeCabecMsg header.
    /// </summary>
    [WebServiceBinding(Name = "NfeAutorizacao3Soap12", Namespace = URL_NAMESPACE)]
    public class NfeAutorizacao3 : SoapHttpClientProtocol, INfeServicoComCabecalho, INfeServicoBase
    {
        /// <summary>
        /// Differs from NfeAutorizacao only here; the SOAP action is this value plus a slash and
        /// NOME_OPERACAO.
        /// </summary>
        private const string URL_NAMESPACE = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeAutorizacao3";
        private const string NOME_OPERACAO = "nfeAutorizacaoLote";

        private XmlWriterSpy writer;

        /// <summary>
        /// Called once per request; wrapping the base writer lets the message go out unchanged
        /// while it is recorded.
        /// </summary>
        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            writer = new XmlWriterSpy(base.GetWriterForMessage(message, bufferSize));
            return writer;
        }

        /// <summary>
        /// Null before the first call.
        /// </summary>
        public string Xml => writer?.Xml;

        public NfeAutorizacao3(string url, X509Certificate certificado, int timeOut)
        {
            SoapVersion = SoapProtocolVersion.Soap12;
            Url = url;
            Timeout = timeOut;
            ClientCertificates.Add(certificado);
        }

        /// <summary>
        /// Bound by name to the SoapHeader on Execute: it is read to build the outgoing header and
        /// replaced by the incoming one.
        /// </summary>
        [XmlAttribute(Namespace = URL_NAMESPACE)]
        public nfeCabecMsg nfeCabecMsg { get; set; }

        [SoapHeader("nfeCabecMsg", Direction = SoapHeaderDirection.InOut)]
        [SoapDocumentMethod(URL_NAMESPACE + "/" + NOME_OPERACAO, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement(Namespace = URL_NAMESPACE)]
        [WebMethod(MessageName = NOME_OPERACAO)]
        public XmlNode Execute([XmlElement(Namespace = URL_NAMESPACE)] XmlNode nfeDadosMsg)
        {
            // The return element arrives as the first result; faults surface as exceptions from
            // Invoke.
            object[] results = Invoke(NOME_OPERACAO, new object[] { nfeDadosMsg });
            return (XmlNode)results[0];
        }
    }
}
