/*
 * Classes mapped for XmlSerializer that hold the body of an electronic invoice (NF-e), with one
 * property per group. Informacoes collects every group, and its properties are written as child
 * elements in the order they are declared. Id and versao are written as attributes instead. The
 * det and pag lists, and the arrays in InformacoesAdicionais, carry XmlElement attributes, so each
 * item is written as its own repeated element with no wrapper element around them. Reference-typed
 * groups left null are omitted from the output.
 */
using System.Collections.Generic;


namespace ElneRia.Objetos.XmlNFe
{
    public class Informacoes
    {
        /// <summary>
        /// Only the two lists are created here; every other group starts null and is left out of
        /// the XML until the caller assigns it.
        /// </summary>
        public Informacoes()
        {
            // With XmlElement("det"), one det element is written per list item, so an empty list
            // writes none. Creating it here lets callers call Add without a null check.
            det = new List<DetalhamentoProduto>();
            // Same as det: one pag element per item, and callers can add payment groups directly.
            pag = new List<GrupoPagamento>();
        }

        /// <remarks/>
        public Identificacao ide { get; set; }

        /// <remarks/>
        public Emitente emit { get; set; }

        /// <remarks/>
        public FiscoEmitente avulsa { get; set; }

        /// <remarks/>
        public Destinatario dest { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElement("det")]
        public List<DetalhamentoProduto> det { get; set; }

        /// <remarks/>
        public TotaisNota total { get; set; }

        /// <remarks/>
        public Transporte transp { get; set; }

        /// <remarks/>
        public Cobranca cobr { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElement("pag")]
        public List<GrupoPagamento> pag { get; set; }

        /// <remarks/>
        public InformacoesAdicionais infAdic { get; set; }

        /// <remarks/>
        public Exportacao exporta { get; set; }

        /// <remarks/>
        public Compra compra { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "ID")]
        public string Id { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string versao { get; set; }
    }


    /// <remarks/>
    public class InformacoesAdicionais
    {

        /// <remarks/>
        public string infAdFisco { get; set; }

        /// <remarks/>
        public string infCpl { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("obsCont")]
        public ObservacaoContribuiente[] obsCont { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("obsFisco")]
        public ObservacaoFisco[] obsFisco { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("procRef")]
        public ProcessoReferenciado[] procRef { get; set; }

    }







    /// <remarks/>
    public class ObservacaoContribuiente
    {

        /// <remarks/>
        public string xTexto { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string xCampo { get; set; }        
    }

    /// <remarks/>
    public class ObservacaoFisco
    {
        /// <remarks/>
        public string xTexto { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string xCampo { get; set; }
    }

    /// <remarks/>
    public class ProcessoReferenciado
    {
        /// <remarks/>
        public string nProc { get; set; }
        /// <remarks/>
        public int indProc { get; set; }
    }
}
