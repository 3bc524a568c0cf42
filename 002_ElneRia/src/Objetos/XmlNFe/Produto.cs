/*
 * Maps the prod group of an NF-e item, plus fields used only for the report. XmlSerializer writes
 * the first block and skips every member marked XmlIgnore, so after a note is read from XML those
 * members stay null or 0 until something fills them.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    /// <summary>
    /// prod of an item. The ignored members are not in the layout: FrmDanfe copies the item's ICMS,
    /// FCP and IPI figures onto them for the report.
    /// </summary>
    public class Produto
    {
        /// <summary>
        /// Codes such as cProd, cEAN, NCM and CFOP are strings, so leading zeros and non-numeric
        /// codes survive.
        /// </summary>
        public string cProd { get; set; }
        public string cEAN { get; set; }
        public string xProd { get; set; }
        public string NCM { get; set; }
        public string CEST { get; set; }
        public string CFOP { get; set; }
        public string uCom { get; set; }
        /// <summary>
        /// Quantities and values are decimals stored as given; vProd is not computed here from qCom
        /// and vUnCom.
        /// </summary>
        public decimal qCom { get; set; }
        public decimal vUnCom { get; set; }
        public decimal vProd { get; set; }
        public string cEANTrib { get; set; }
        public string uTrib { get; set; }
        public decimal qTrib { get; set; }
        public decimal vUnTrib { get; set; }
        public decimal vFrete { get; set; }
        public decimal vSeg { get; set; }
        public decimal vDesc { get; set; }
        public decimal vOutro { get; set; }
        /// <summary>
        /// indTot is a plain int rather than an enum, so any number is accepted.
        /// </summary>
        public int indTot { get; set; }

        /// <summary>
        /// Report-only: these members are never written to or read from the XML.
        /// </summary>
        [XmlIgnore] public string CST { get; set; }
        [XmlIgnore] public decimal vBC { get; set; }
        [XmlIgnore] public decimal vICMS { get; set; }
        [XmlIgnore] public decimal pICMS { get; set; }
        [XmlIgnore] public decimal vFCP { get; set; }
        [XmlIgnore] public decimal pFCP { get; set; }
        [XmlIgnore] public decimal pFCPST { get; set; }
        [XmlIgnore] public decimal vBCFCP { get; set; }
        [XmlIgnore] public decimal vFCPST { get; set; }
        [XmlIgnore] public decimal vBCFCPST { get; set; }
        [XmlIgnore] public decimal pFCPSTRet { get; set; }
        [XmlIgnore] public decimal vBCFCPSTRet { get; set; }
        [XmlIgnore] public decimal vFCPSTRet { get; set; }
        [XmlIgnore] public decimal vIPI { get; set; }
        [XmlIgnore] public decimal pIPI { get; set; }
    }
}
