/*
 * SOAP 1.1 client for the nfeInutilizacaoNF operation. The constructor fixes the endpoint, timeout
 * and client certificate. The caller fills the nfeCabecMsg header, and Execute then sends one
 * XmlNode as the body and returns the first result. GetWriterForMessage routes each outgoing
 * message through an XmlWriterSpy that the Xml property reads. Each new message replaces that
 * writer, so Xml reflects only the latest message and is null before the first one.
 */
using ElneRia.Interfaces;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace ElneRia.Classes.Wsdls.Inutilizacao
{
    [System.Web.Services.WebServiceBindingAttribute(Name = "NfeInutilizacaoSoap", Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeInutilizacao")]
    public class NfeInutilizacao : SoapHttpClientProtocol, INfeServicoComCabecalho, INfeServicoBase
    {
        /// <summary>
        /// Holds the writer of the most recent outgoing message; each call to GetWriterForMessage
        /// replaces it.
        /// </summary>
        private XmlWriterSpy writer;
        protected override XmlWriter GetWriterForMessage(
           SoapClientMessage message, int bufferSize)
        {
            // Wraps the writer the base class builds for this message, passing the same buffer
            // size through.
            writer = new XmlWriterSpy(base.GetWriterForMessage(message,
               bufferSize));
            return writer;
        }
        public string Xml
        {
            get
            {
                // Null until a message has been written, for example before the first Execute.
                if (writer != null)
                {
                    return writer.Xml;
                }
    
                return null;
            }
        }

        public NfeInutilizacao(string url, X509Certificate certificado, int timeOut)
        {
            SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap11;
            Url = url;
            Timeout = timeOut;
            // The certificate is added to ClientCertificates, so every call made through this
            // instance offers it to the server.
            ClientCertificates.Add(certificado);
        }

        [XmlAttributeAttribute(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeInutilizacao")]
        public nfeCabecMsg nfeCabecMsg
        {
            get;
            set;
        }

        /// <summary>
        /// The name "nfeCabecMsg" must match the header property above; InOut sends the header with
        /// the request and fills it from the response.
        /// </summary>
        [SoapHeaderAttribute("nfeCabecMsg", Direction = SoapHeaderDirection.InOut)]
        [SoapDocumentMethodAttribute("http://www.portalfiscal.inf.br/nfe/wsdl/NfeInutilizacao/nfeInutilizacaoNF", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeInutilizacao")]

        [WebMethodAttribute(MessageName = "nfeInutilizacaoNF")]
        public System.Xml.XmlNode Execute([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeInutilizacao")] System.Xml.XmlNode nfeDadosMsg)
        {
            // With the Bare style, nfeDadosMsg becomes the whole body element; Invoke returns the
            // deserialized results, and only the first is used.
            object[] results = Invoke("nfeInutilizacaoNF", new object[] {
                        nfeDadosMsg});
            return ((System.Xml.XmlNode)(results[0]));
        }
    }
}
