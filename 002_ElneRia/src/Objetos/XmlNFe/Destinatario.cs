/*
 * XML shape for a recipient block whose document number is written as either a CNPJ or a CPF
 * element, plus names, address and registration fields.
 */
using ElneRia.Enums;
using System;
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    public class Destinatario
    {
        /// <summary>
        /// tipoDocumento picks which of the two element names is written and records which one was
        /// read. It is XmlIgnore, so it never appears itself.
        /// </summary>
        [XmlElement("CNPJ", typeof(string))]
        [XmlElement("CPF", typeof(string))]
        [XmlChoiceIdentifier("tipoDocumento")]
        public String cpfCnpj { get; set; }
        [XmlIgnore]
        public TDocumento tipoDocumento { get; set; }
        public String xNome { get; set; }
        public Endereco enderDest { get; set; }
        public Int32 indIEDest { get; set; }
        public String IE { get; set; }
        public String ISUF { get; set; }
        public String IM { get; set; }
        public String email { get; set; }
    }
}
