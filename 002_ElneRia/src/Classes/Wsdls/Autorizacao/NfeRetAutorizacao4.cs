/*
 * SOAP 1.2 client that sends a receipt query payload to the nfeRetAutorizacaoLote operation
 * without any SOAP header and returns the reply node. The request is serialized through the
 * recording writer created here, so Xml afterwards holds the text sent.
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
    /// Query of an authorization receipt (consReciNFe), layout 4.00; no header.
    /// </summary>
    [WebServiceBinding(Name = "NFeRetAutorizacao4Soap12", Namespace = URL_NAMESPACE)]
    public class NfeRetAutorizacao4 : SoapHttpClientProtocol, INfeServicoBase
    {
        /// <summary>
        /// The SOAP action is this namespace, then a slash, then NOME_OPERACAO.
        /// </summary>
        private const string URL_NAMESPACE = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeRetAutorizacao4";
        private const string NOME_OPERACAO = "nfeRetAutorizacaoLote";

        private XmlWriterSpy writer;

        /// <summary>
        /// A fresh spy is created for every request.
        /// </summary>
        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            writer = new XmlWriterSpy(base.GetWriterForMessage(message, bufferSize));
            return writer;
        }

        /// <summary>
        /// Null until a request has been written.
        /// </summary>
        public string Xml => writer?.Xml;

        public NfeRetAutorizacao4(string url, X509Certificate certificado, int timeOut)
        {
            SoapVersion = SoapProtocolVersion.Soap12;
            Url = url;
            Timeout = timeOut;
            ClientCertificates.Add(certificado);
        }

        /// <summary>
        /// There is no header member, so only the body is sent; the reply element is read under the
        /// explicit name nfeResultMsg.
        /// </summary>
        [SoapDocumentMethod(URL_NAMESPACE + "/" + NOME_OPERACAO, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeResultMsg", Namespace = URL_NAMESPACE)]
        [WebMethod(MessageName = NOME_OPERACAO)]
        public XmlNode Execute([XmlElement(Namespace = URL_NAMESPACE)] XmlNode nfeDadosMsg)
        {
            // The first result is the reply node; faults are thrown.
            object[] results = Invoke(NOME_OPERACAO, new object[] { nfeDadosMsg });
            return (XmlNode)results[0];
        }
    }
}
