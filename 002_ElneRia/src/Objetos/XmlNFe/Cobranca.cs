/*
 * XML serialization shapes for a billing block made of one Fatura and any number of Duplicata
 * entries.
 */
using ElneRia.Utils;
using System;
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    public class Cobranca
    {
        public Fatura fat { get; set; }
        /// <summary>
        /// Each array item is written as its own dup element, with no wrapping element.
        /// </summary>
        [XmlElement("dup")]
        public Duplicata[] dup { get; set; }
    }

    public class Fatura
    {
        public string nFat { get; set; }
        public decimal vOrig { get; set; }
        public decimal vDesc { get; set; }
        public decimal vLiq { get; set; }
    }

    public class Duplicata
    {
        public string nDup { get; set; }
        public string dVenc { get; set; }
        public decimal vDup { get; set; }
        public string returnDataFormatada
        {
            get
            {
                // Parses dVenc with the current culture and reformats it with FORMATO_DATA_BR. A
                // null dVenc yields DateTime.MinValue, and unparsable text throws FormatException.
                // XmlSerializer skips this property because it is read-only.
                return Convert.ToDateTime(dVenc).ToString(Constantes.FORMATO_DATA_BR);
            }
        }
    }
}
