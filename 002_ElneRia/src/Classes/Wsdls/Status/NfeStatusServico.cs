/*
 * SOAP 1.1 client for the nfeStatusServicoNF operation in the NfeStatusServico namespace. The
 * constructor sets the endpoint, timeout and client certificate. The caller assigns nfeCabecMsg,
 * and Execute sends one XmlNode body and casts the first returned value back to XmlNode. Outgoing
 * messages are written through an XmlWriterSpy created in GetWriterForMessage. Xml reads that
 * writer, so it only shows the last message sent and returns null before any has been sent.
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
    [System.Web.Services.WebServiceBindingAttribute(Name = "NfeStatusServicoSoap", Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico")]

    public class NfeStatusServico : SoapHttpClientProtocol, INfeServicoComCabecalho, INfeServicoBase
    {
        /// <summary>
        /// Replaced on every outgoing message, so it always refers to the latest one written by
        /// this instance.
        /// </summary>
        private XmlWriterSpy writer;
        protected override XmlWriter GetWriterForMessage(
           SoapClientMessage message, int bufferSize)
        {
            // Keeps the base class's writer inside the spy rather than creating a new one, with
            // the same buffer size.
            writer = new XmlWriterSpy(base.GetWriterForMessage(message,
               bufferSize));
            return writer;
        }
        public string Xml
        {
            get
            {
                // Guards the case where no message has been written yet, returning null instead of
                // throwing.
                if (writer != null)
                {
                    return writer.Xml;
                }
    
                return null;
            }
        }

        public NfeStatusServico(string url, X509Certificate certificado, int timeOut)
        {
            SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap11;
            Url = url;
            Timeout = timeOut;
            // Every request from this instance presents this certificate to the server.
            ClientCertificates.Add(certificado);
        }

        [XmlAttributeAttribute(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico")]
        public nfeCabecMsg nfeCabecMsg
        {
            get;
            set;
        }

        /// <summary>
        /// The string "nfeCabecMsg" names the header property; with InOut the header goes out with
        /// the request and is overwritten from the response.
        /// </summary>
        [SoapHeaderAttribute("nfeCabecMsg", Direction = SoapHeaderDirection.InOut)]
        [SoapDocumentMethodAttribute("http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico/nfeStatusServicoNF", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico")]

        [WebMethodAttribute(MessageName = "nfeStatusServicoNF")]
        public System.Xml.XmlNode Execute([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico")] System.Xml.XmlNode nfeDadosMsg)
        {

            // Bare parameter style places nfeDadosMsg directly as the SOAP body element; the first
            // entry of the result array is the response node.
            object[] results = Invoke("nfeStatusServicoNF", new object[] {
                        nfeDadosMsg});
            return ((System.Xml.XmlNode)(results[0]));
        }
    }
}
