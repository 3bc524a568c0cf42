/*
 * SOAP 1.2 client for nfeStatusServicoNF in the NFeStatusServico4 namespace. It sends no
 * nfeCabecMsg header and implements only INfeServicoBase. Execute forces TLS 1.2 on
 * ServicePointManager and then invokes the operation with one XmlNode body. The reply is read as
 * the nfeResultMsg element. As in the other clients, each outgoing message is written through a
 * fresh XmlWriterSpy, and Xml exposes the latest one or null.
 */
using ElneRia.Interfaces;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace ElneRia.Classes.Wsdls.Status
{
    [WebServiceBinding(Name = "NFeStatusServico4Soap12", Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeStatusServico4")]
    public class NfeStatusServico4 : SoapHttpClientProtocol, INfeServicoBase
    {
        /// <summary>
        /// Used only in the attribute-free code; the attributes repeat the same namespace as
        /// literals, so the two must be changed together.
        /// </summary>
        private const string URL_NAMESPACE = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeStatusServico4";
        private const string NOME_OPERACAO = "nfeStatusServicoNF";

        private XmlWriterSpy writer;

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            writer = new XmlWriterSpy(base.GetWriterForMessage(message, bufferSize));
            return writer;
        }

        /// <summary>
        /// Null-conditional access yields null before any message has been written.
        /// </summary>
        public string Xml => writer?.Xml;

        public NfeStatusServico4(string url, X509Certificate certificado, int timeOut)
        {
            SoapVersion = SoapProtocolVersion.Soap12;
            Url = url;
            Timeout = timeOut;
            ClientCertificates.Add(certificado);
        }

        [SoapDocumentMethod("http://www.portalfiscal.inf.br/nfe/wsdl/NFeStatusServico4/nfeStatusServicoNF", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeResultMsg", Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeStatusServico4")]
        [WebMethod(MessageName = "nfeStatusServicoNF")]
        public XmlNode Execute([XmlElement(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeStatusServico4")] XmlNode nfeDadosMsg)
        {
            // ServicePointManager.SecurityProtocol is process-wide, so this setting also applies
            // to other connections the process opens afterwards.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            object[] results = Invoke(NOME_OPERACAO, new object[] { nfeDadosMsg });
            return (XmlNode)results[0];
        }
    }
}
