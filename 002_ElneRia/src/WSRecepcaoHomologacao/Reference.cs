namespace ElneRia.WSRecepcaoHomologacao {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class TransmitirArquivoRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TransmitirArquivo", Namespace="http://webservices.sef.sc.gov.br/wsDfeSiv/", Order=0)]
        public ElneRia.WSRecepcaoHomologacao.TransmitirArquivoRequestBody Body;
        
        public TransmitirArquivoRequest() {
        }
        
        public TransmitirArquivoRequest(ElneRia.WSRecepcaoHomologacao.TransmitirArquivoRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://webservices.sef.sc.gov.br/wsDfeSiv/")]
    public class TransmitirArquivoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] pXmlCompactado;
        
        public TransmitirArquivoRequestBody() {
        }
        
        public TransmitirArquivoRequestBody(byte[] pXmlCompactado) {
            this.pXmlCompactado = pXmlCompactado;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class TransmitirArquivoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TransmitirArquivoResponse", Namespace="http://webservices.sef.sc.gov.br/wsDfeSiv/", Order=0)]
        public ElneRia.WSRecepcaoHomologacao.TransmitirArquivoResponseBody Body;
        
        public TransmitirArquivoResponse() {
        }
        
        public TransmitirArquivoResponse(ElneRia.WSRecepcaoHomologacao.TransmitirArquivoResponseBody Body) {
            this.Body = Body;
        }
    }
}
