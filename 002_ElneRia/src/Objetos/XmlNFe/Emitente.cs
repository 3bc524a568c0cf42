/*
 * XML shape for an issuer block with names, the enderEmit address, registration fields and CRT.
 */
using ElneRia.Enums;
using System;
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    public class Emitente
    {
        /// <summary>
        /// The element is named CNPJ or CPF according to tipoDocumento, which is set on reading. If
        /// tipoDocumento is never set, the enum's default value chooses the name.
        /// </summary>
        [XmlElement("CNPJ", typeof(string))]
        [XmlElement("CPF", typeof(string))]
        [XmlChoiceIdentifier("tipoDocumento")]
        public String cpfCnpj { get; set; }
        [XmlIgnore]
        public TDocumento tipoDocumento { get; set; }
        public String xNome { get; set; }
        public String xFant { get; set; }
        public Endereco enderEmit { get; set; }
        public String IE { get; set; }
        public String IEST { get; set; }
        public String IM { get; set; }
        public String CNAE { get; set; }
        public Int32 CRT { get; set; }
    }
}
