/*
 * SOAP 1.2 client for nfeStatusServicoNF in the NfeStatusServico3 namespace. It differs from the
 * SOAP 1.1 status client only in protocol version, binding name and namespaces. The constructor
 * sets URL, timeout and certificate. The caller fills nfeCabecMsg before Execute, which sends one
 * XmlNode body and returns the first result. GetWriterForMessage wraps each outgoing message's
 * writer in an XmlWriterSpy, and Xml reads from the latest one, or returns null if none has been
 * created.
 */
using ElneRia.Interfaces;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace ElneRia.Classes.Wsdls.Status
{
    [System.Web.Services.WebServiceBindingAttribute(Name = "NfeStatusServicoSoap12", Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico3")]

    public class NfeStatusServico3 : SoapHttpClientProtocol, INfeServicoComCabecalho, INfeServicoBase
    {
        /// <summary>
        /// Points at the spy for the newest outgoing message; earlier ones are dropped when the
        /// next message starts.
        /// </summary>
        private XmlWriterSpy writer;
        protected override XmlWriter GetWriterForMessage(
           SoapClientMessage message, int bufferSize)
        {
            // Builds the spy around the writer the base class would otherwise use directly.
            writer = new XmlWriterSpy(base.GetWriterForMessage(message,
               bufferSize));
            return writer;
        }
        public string Xml
        {
            get
            {
                // Returns null when Execute has not yet written any message.
                if (writer != null)
                {
                    return writer.Xml;
                }

                return null;
            }
        }

        public NfeStatusServico3(string url, X509Certificate certificado, int timeOut)
        {
            // SOAP 1.2 here, so the envelope and action handling follow 1.2 instead of the 1.1
            // used by NfeStatusServico.
            SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
            Url = url;
            Timeout = timeOut;
            ClientCertificates.Add(certificado);
        }

        [XmlAttributeAttribute(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico3")]
        public nfeCabecMsg nfeCabecMsg
        {
            get;
            set;
        }

        /// <summary>
        /// Header name must equal the property name nfeCabecMsg; InOut means it is both sent and
        /// read back from the response.
        /// </summary>
        [SoapHeaderAttribute("nfeCabecMsg", Direction = SoapHeaderDirection.InOut)]
        [SoapDocumentMethodAttribute("http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico3/nfeStatusServicoNF", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico3")]
        [WebMethodAttribute(MessageName = "nfeStatusServicoNF")]
        public System.Xml.XmlNode Execute([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico3")] System.Xml.XmlNode nfeDadosMsg)
        {
            // The first and only element of the result array is cast to XmlNode.
            object[] results = Invoke("nfeStatusServicoNF", new object[] {
                        nfeDadosMsg});
            return ((System.Xml.XmlNode)(results[0]));
        }
    }
}
