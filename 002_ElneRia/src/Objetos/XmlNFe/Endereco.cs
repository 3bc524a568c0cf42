/*
 * Address element, used as enderEmit in Emitente and as enderDest in Destinatario.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    public class Endereco
    {
        /// <summary>
        /// IsNullable = false means a null string is left out rather than written as an xsi:nil
        /// element.
        /// </summary>
        [XmlElement(IsNullable = false)]
        public string xLgr { get; set; }
        [XmlElement(IsNullable = false)]
        public string nro { get; set; }
        [XmlElement(IsNullable = false)]
        public string xCpl { get; set; }
        [XmlElement(IsNullable = false)]
        public string xBairro { get; set; }
        [XmlElement(IsNullable = false)]
        public string cMun { get; set; }
        [XmlElement(IsNullable = false)]
        public string xMun { get; set; }
        [XmlElement(IsNullable = false)]
        public string UF { get; set; }
        [XmlElement(IsNullable = false)]
        public string CEP { get; set; }
        /// <summary>
        /// cPais is an int, so it is always written, even when it was never set.
        /// </summary>
        [XmlElement(IsNullable = false)]
        public int cPais { get; set; }
        [XmlElement(IsNullable = false)]
        public string xPais { get; set; }
        [XmlElement(IsNullable = false)]
        public string fone { get; set; }

        /// <summary>
        /// Every new address starts with cPais 1058 and xPais "Brasil". When reading, values found
        /// in the XML replace these defaults.
        /// </summary>
        public Endereco()
        {
            this.cPais = 1058;
            this.xPais = "Brasil";
        }
    }
}
