using System;
using System.CodeDom.Compiler;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.ServiceModel;

namespace ElneRia.WSRecepcaoHomologacao
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.sef.sc.gov.br/wsDfeSiv/", ConfigurationName="WSRecepcaoHomologacao.BlocoXSoap")]
    public interface BlocoXSoap
    {
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/TransmitirArquivo", ReplyAction="*")]
        TransmitirArquivoResponse TransmitirArquivo(TransmitirArquivoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/TransmitirArquivo", ReplyAction="*")]
        System.Threading.Tasks.Task<TransmitirArquivoResponse> TransmitirArquivoAsync(TransmitirArquivoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/ConsultarProcessamentoArquivo", ReplyAction="*")]
        ConsultarProcessamentoArquivoResponse ConsultarProcessamentoArquivo(ConsultarProcessamentoArquivoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/ConsultarProcessamentoArquivo", ReplyAction="*")]
        System.Threading.Tasks.Task<ConsultarProcessamentoArquivoResponse> ConsultarProcessamentoArquivoAsync(ConsultarProcessamentoArquivoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/DownloadArquivo", ReplyAction="*")]
        DownloadArquivoResponse DownloadArquivo(DownloadArquivoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/DownloadArquivo", ReplyAction="*")]
        System.Threading.Tasks.Task<DownloadArquivoResponse> DownloadArquivoAsync(DownloadArquivoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/CancelarArquivo", ReplyAction="*")]
        CancelarArquivoResponse CancelarArquivo(CancelarArquivoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/CancelarArquivo", ReplyAction="*")]
        System.Threading.Tasks.Task<CancelarArquivoResponse> CancelarArquivoAsync(CancelarArquivoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/ReprocessarArquivo", ReplyAction="*")]
        ReprocessarArquivoResponse ReprocessarArquivo(ReprocessarArquivoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/ReprocessarArquivo", ReplyAction="*")]
        System.Threading.Tasks.Task<ReprocessarArquivoResponse> ReprocessarArquivoAsync(ReprocessarArquivoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/ConsultarPendenciasDesenvolvedorPafEcf", ReplyAction="*")]
        ConsultarPendenciasDesenvolvedorPafEcfResponse ConsultarPendenciasDesenvolvedorPafEcf(ConsultarPendenciasDesenvolvedorPafEcfRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/ConsultarPendenciasDesenvolvedorPafEcf", ReplyAction="*")]
        System.Threading.Tasks.Task<ConsultarPendenciasDesenvolvedorPafEcfResponse> ConsultarPendenciasDesenvolvedorPafEcfAsync(ConsultarPendenciasDesenvolvedorPafEcfRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/ConsultarPendenciasContribuinte", ReplyAction="*")]
        ConsultarPendenciasContribuinteResponse ConsultarPendenciasContribuinte(ConsultarPendenciasContribuinteRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/ConsultarPendenciasContribuinte", ReplyAction="*")]
        System.Threading.Tasks.Task<ConsultarPendenciasContribuinteResponse> ConsultarPendenciasContribuinteAsync(ConsultarPendenciasContribuinteRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/ListarArquivos", ReplyAction="*")]
        ListarArquivosResponse ListarArquivos(ListarArquivosRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/ListarArquivos", ReplyAction="*")]
        System.Threading.Tasks.Task<ListarArquivosResponse> ListarArquivosAsync(ListarArquivosRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/ConsultarHistoricoArquivo", ReplyAction="*")]
        ConsultarHistoricoArquivoResponse ConsultarHistoricoArquivo(ConsultarHistoricoArquivoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/ConsultarHistoricoArquivo", ReplyAction="*")]
        System.Threading.Tasks.Task<ConsultarHistoricoArquivoResponse> ConsultarHistoricoArquivoAsync(ConsultarHistoricoArquivoRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/ConsultarStatusMetodosBlocoX", ReplyAction="*")]
        ConsultarStatusMetodosBlocoXResponse ConsultarStatusMetodosBlocoX(ConsultarStatusMetodosBlocoXRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://webservices.sef.sc.gov.br/wsDfeSiv/ConsultarStatusMetodosBlocoX", ReplyAction="*")]
        System.Threading.Tasks.Task<ConsultarStatusMetodosBlocoXResponse> ConsultarStatusMetodosBlocoXAsync(ConsultarStatusMetodosBlocoXRequest request);
    }
}
