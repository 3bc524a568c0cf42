/*
 * Defines the WCF message contracts and client proxy for a SOAP service whose operations take and
 * return XML as text. Each request is a MessageContract around a DataContract body; with IsWrapped
 * false, the body member itself becomes the SOAP body element, named by MessageBodyMember.
 * BlocoXSoapClient's public methods build the request and body pair, call the explicit interface
 * method, which forwards to ClientBase's Channel, and then pull the result string out of the reply
 * body. The message-typed methods are explicit interface members, so users of the class see only
 * the string forms.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace ElneRia.WSRecepcaoHomologacao
{

    /// <summary>
    /// Reply body read by TransmitirArquivo below. EmitDefaultValue false leaves a null result out
    /// of the XML instead of writing an empty element.
    /// </summary>
    [DataContract(Namespace = "http://webservices.sef.sc.gov.br/wsDfeSiv/")]
    public class TransmitirArquivoResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string TransmitirArquivoResult;
    }


    /// <summary>
    /// With IsWrapped false there is no wrapper element, so Body serializes directly as the
    /// CancelarArquivo element in the service namespace.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class CancelarArquivoRequest
    {
        [MessageBodyMember(Name = "CancelarArquivo", Namespace = "http://webservices.sef.sc.gov.br/wsDfeSiv/", Order = 0)]
        public CancelarArquivoRequestBody Body;

        /// <summary>
        /// Leaves Body null; the caller must set it before sending.
        /// </summary>
        public CancelarArquivoRequest()
        {
        }

        /// <summary>
        /// The form CancelarArquivo below uses, wrapping the body built from pXml.
        /// </summary>
        public CancelarArquivoRequest(CancelarArquivoRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [DataContract(Namespace = "http://webservices.sef.sc.gov.br/wsDfeSiv/")]
    public class CancelarArquivoRequestBody
    {
        /// <summary>
        /// pXml goes out as a string element. When it is null, EmitDefaultValue false drops it from
        /// the body.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string pXml;

        public CancelarArquivoRequestBody()
        {
        }

        public CancelarArquivoRequestBody(string pXml)
        {
            this.pXml = pXml;
        }
    }

    /// <summary>
    /// WCF fills Body from the CancelarArquivoResponse element; there is only the implicit
    /// parameterless constructor.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class CancelarArquivoResponse
    {
        [MessageBodyMember(Name = "CancelarArquivoResponse", Namespace = "http://webservices.sef.sc.gov.br/wsDfeSiv/", Order = 0)]
        public CancelarArquivoResponseBody Body;
    }


    [DataContract(Namespace = "http://webservices.sef.sc.gov.br/wsDfeSiv/")]
    public class CancelarArquivoResponseBody
    {
        /// <summary>
        /// The service's answer as text. It is null when the element is absent from the reply.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string CancelarArquivoResult;
    }


    /// <summary>
    /// Same shape as CancelarArquivoRequest, but the body element is named
    /// ConsultarProcessamentoArquivo.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class ConsultarProcessamentoArquivoRequest
    {
        [MessageBodyMember(Name = "ConsultarProcessamentoArquivo", Namespace = "http://webservices.sef.sc.gov.br/wsDfeSiv/", Order = 0)]
        public ConsultarProcessamentoArquivoRequestBody Body;

        public ConsultarProcessamentoArquivoRequest()
        {
        }

        public ConsultarProcessamentoArquivoRequest(ConsultarProcessamentoArquivoRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [DataContract(Namespace = "http://webservices.sef.sc.gov.br/wsDfeSiv/")]
    public class ConsultarProcessamentoArquivoRequestBody
    {
        /// <summary>
        /// Only member of the body; a null pXml is omitted from the message.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string pXml;

        public ConsultarProcessamentoArquivoRequestBody()
        {
        }

        public ConsultarProcessamentoArquivoRequestBody(string pXml)
        {
            this.pXml = pXml;
        }
    }

    /// <summary>
    /// Reply wrapper for the processing query; Body is read by ConsultarProcessamentoArquivo below.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class ConsultarProcessamentoArquivoResponse
    {
        [MessageBodyMember(Name = "ConsultarProcessamentoArquivoResponse", Namespace = "http://webservices.sef.sc.gov.br/wsDfeSiv/", Order = 0)]
        public ConsultarProcessamentoArquivoResponseBody Body;
    }


    [DataContract(Namespace = "http://webservices.sef.sc.gov.br/wsDfeSiv/")]
    public class ConsultarProcessamentoArquivoResponseBody
    {
        /// <summary>
        /// Null when the reply carries no result element.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string ConsultarProcessamentoArquivoResult;
    }


    /// <summary>
    /// Same request pattern again, with the body element named ReprocessarArquivo.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class ReprocessarArquivoRequest
    {
        [MessageBodyMember(Name = "ReprocessarArquivo", Namespace = "http://webservices.sef.sc.gov.br/wsDfeSiv/", Order = 0)]
        public ReprocessarArquivoRequestBody Body;

        public ReprocessarArquivoRequest()
        {
        }

        public ReprocessarArquivoRequest(ReprocessarArquivoRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [DataContract(Namespace = "http://webservices.sef.sc.gov.br/wsDfeSiv/")]
    public class ReprocessarArquivoRequestBody
    {
        /// <summary>
        /// As in the other bodies, a null pXml is omitted rather than sent empty.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string pXml;

        public ReprocessarArquivoRequestBody()
        {
        }

        public ReprocessarArquivoRequestBody(string pXml)
        {
            this.pXml = pXml;
        }
    }

    /// <summary>
    /// Reply wrapper whose Body ReprocessarArquivo unwraps.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class ReprocessarArquivoResponse
    {
        [MessageBodyMember(Name = "ReprocessarArquivoResponse", Namespace = "http://webservices.sef.sc.gov.br/wsDfeSiv/", Order = 0)]
        public ReprocessarArquivoResponseBody Body;
    }


    [DataContract(Namespace = "http://webservices.sef.sc.gov.br/wsDfeSiv/")]
    public class ReprocessarArquivoResponseBody
    {
        /// <summary>
        /// Result text of the reprocessing call, or null if absent.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string ReprocessarArquivoResult;
    }


    /// <summary>
    /// Messages of the operations the library does not call: they carry no members.
    /// </summary>
    public class DownloadArquivoRequest
    {
    }

    /// <summary>
    /// Like the other memberless types here, it carries no data of its own.
    /// </summary>
    public class DownloadArquivoResponse
    {
    }

    public class ConsultarPendenciasDesenvolvedorPafEcfRequest
    {
    }

    public class ConsultarPendenciasDesenvolvedorPafEcfResponse
    {
    }

    public class ConsultarPendenciasContribuinteRequest
    {
    }

    public class ConsultarPendenciasContribuinteResponse
    {
    }

    public class ListarArquivosRequest
    {
    }

    public class ListarArquivosResponse
    {
    }

    public class ConsultarHistoricoArquivoRequest
    {
    }

    public class ConsultarHistoricoArquivoResponse
    {
    }

    public class ConsultarStatusMetodosBlocoXRequest
    {
    }

    public class ConsultarStatusMetodosBlocoXResponse
    {
    }

    /// <summary>
    /// WCF client of the BlocoX web service; the four operations the library uses take and return
    /// the plain values, the rest go straight to the channel.
    /// </summary>
    public class BlocoXSoapClient : ClientBase<BlocoXSoap>, BlocoXSoap
    {
        /// <summary>
        /// Binding and address come from the caller rather than from a configuration endpoint.
        /// ClientBase opens the channel on the first call if it has not been opened.
        /// </summary>
        public BlocoXSoapClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Wraps pXmlCompactado in the request body, calls the explicit interface method and
        /// returns Body.TransmitirArquivoResult. A reply without a body makes the .Body read throw
        /// NullReferenceException.
        /// </summary>
        public string TransmitirArquivo(byte[] pXmlCompactado)
        {
            // The cast is needed because the message-typed method is an explicit interface member
            // and cannot be called on the class directly.
            return ((BlocoXSoap)this).TransmitirArquivo(new TransmitirArquivoRequest(new TransmitirArquivoRequestBody(pXmlCompactado))).Body.TransmitirArquivoResult;
        }

        /// <summary>
        /// Same pattern as TransmitirArquivo: pXml goes in, the result string comes out, and faults
        /// from the channel propagate to the caller.
        /// </summary>
        public string CancelarArquivo(string pXml)
        {
            return ((BlocoXSoap)this).CancelarArquivo(new CancelarArquivoRequest(new CancelarArquivoRequestBody(pXml))).Body.CancelarArquivoResult;
        }

        /// <summary>
        /// Same wrap, forward and unwrap sequence, here for the processing query.
        /// </summary>
        public string ConsultarProcessamentoArquivo(string pXml)
        {
            return ((BlocoXSoap)this).ConsultarProcessamentoArquivo(new ConsultarProcessamentoArquivoRequest(new ConsultarProcessamentoArquivoRequestBody(pXml))).Body.ConsultarProcessamentoArquivoResult;
        }

        /// <summary>
        /// Same sequence for reprocessing; a null pXml is sent as an absent element.
        /// </summary>
        public string ReprocessarArquivo(string pXml)
        {
            return ((BlocoXSoap)this).ReprocessarArquivo(new ReprocessarArquivoRequest(new ReprocessarArquivoRequestBody(pXml))).Body.ReprocessarArquivoResult;
        }

        /// <summary>
        /// Each explicit member forwards its message unchanged to Channel, which performs the SOAP
        /// call.
        /// </summary>
        TransmitirArquivoResponse BlocoXSoap.TransmitirArquivo(TransmitirArquivoRequest request) => Channel.TransmitirArquivo(request);

        /// <summary>
        /// The Async forms return the whole reply message; the caller must unwrap Body itself.
        /// </summary>
        Task<TransmitirArquivoResponse> BlocoXSoap.TransmitirArquivoAsync(TransmitirArquivoRequest request) => Channel.TransmitirArquivoAsync(request);

        CancelarArquivoResponse BlocoXSoap.CancelarArquivo(CancelarArquivoRequest request) => Channel.CancelarArquivo(request);

        Task<CancelarArquivoResponse> BlocoXSoap.CancelarArquivoAsync(CancelarArquivoRequest request) => Channel.CancelarArquivoAsync(request);

        ConsultarProcessamentoArquivoResponse BlocoXSoap.ConsultarProcessamentoArquivo(ConsultarProcessamentoArquivoRequest request) => Channel.ConsultarProcessamentoArquivo(request);

        Task<ConsultarProcessamentoArquivoResponse> BlocoXSoap.ConsultarProcessamentoArquivoAsync(ConsultarProcessamentoArquivoRequest request) => Channel.ConsultarProcessamentoArquivoAsync(request);

        ReprocessarArquivoResponse BlocoXSoap.ReprocessarArquivo(ReprocessarArquivoRequest request) => Channel.ReprocessarArquivo(request);

        Task<ReprocessarArquivoResponse> BlocoXSoap.ReprocessarArquivoAsync(ReprocessarArquivoRequest request) => Channel.ReprocessarArquivoAsync(request);

        /// <summary>
        /// Forwarded as-is; the request and reply types of these operations carry no members.
        /// </summary>
        DownloadArquivoResponse BlocoXSoap.DownloadArquivo(DownloadArquivoRequest request) => Channel.DownloadArquivo(request);

        Task<DownloadArquivoResponse> BlocoXSoap.DownloadArquivoAsync(DownloadArquivoRequest request) => Channel.DownloadArquivoAsync(request);

        ConsultarPendenciasDesenvolvedorPafEcfResponse BlocoXSoap.ConsultarPendenciasDesenvolvedorPafEcf(ConsultarPendenciasDesenvolvedorPafEcfRequest request) => Channel.ConsultarPendenciasDesenvolvedorPafEcf(request);

        Task<ConsultarPendenciasDesenvolvedorPafEcfResponse> BlocoXSoap.ConsultarPendenciasDesenvolvedorPafEcfAsync(ConsultarPendenciasDesenvolvedorPafEcfRequest request) => Channel.ConsultarPendenciasDesenvolvedorPafEcfAsync(request);

        ConsultarPendenciasContribuinteResponse BlocoXSoap.ConsultarPendenciasContribuinte(ConsultarPendenciasContribuinteRequest request) => Channel.ConsultarPendenciasContribuinte(request);

        Task<ConsultarPendenciasContribuinteResponse> BlocoXSoap.ConsultarPendenciasContribuinteAsync(ConsultarPendenciasContribuinteRequest request) => Channel.ConsultarPendenciasContribuinteAsync(request);

        ListarArquivosResponse BlocoXSoap.ListarArquivos(ListarArquivosRequest request) => Channel.ListarArquivos(request);

        Task<ListarArquivosResponse> BlocoXSoap.ListarArquivosAsync(ListarArquivosRequest request) => Channel.ListarArquivosAsync(request);

        ConsultarHistoricoArquivoResponse BlocoXSoap.ConsultarHistoricoArquivo(ConsultarHistoricoArquivoRequest request) => Channel.ConsultarHistoricoArquivo(request);

        Task<ConsultarHistoricoArquivoResponse> BlocoXSoap.ConsultarHistoricoArquivoAsync(ConsultarHistoricoArquivoRequest request) => Channel.ConsultarHistoricoArquivoAsync(request);

        ConsultarStatusMetodosBlocoXResponse BlocoXSoap.ConsultarStatusMetodosBlocoX(ConsultarStatusMetodosBlocoXRequest request) => Channel.ConsultarStatusMetodosBlocoX(request);

        Task<ConsultarStatusMetodosBlocoXResponse> BlocoXSoap.ConsultarStatusMetodosBlocoXAsync(ConsultarStatusMetodosBlocoXRequest request) => Channel.ConsultarStatusMetodosBlocoXAsync(request);

    }
}
