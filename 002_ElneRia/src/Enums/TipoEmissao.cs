/*
 * Lists the ways an NF-e can be issued (tpEmis). Each member's XmlEnum text equals its integer
 * value, so serialization writes that digit, and Description holds the label that
 * Auxiliar.TipoEmissaoParaString returns.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace ElneRia.Enums
{
    /// <summary>
    /// Forma de emissão da NF-e (tpEmis)
    /// </summary>
    public enum TipoEmissao
    {
        [XmlEnum("1"), Description("Normal")]
        teNormal = 1,

        [XmlEnum("2"), Description("Contingência FS-IA")]
        teFSIA = 2,

        [XmlEnum("3"), Description("Contingência SCAN")]
        teSCAN = 3,

        [XmlEnum("4"), Description("Contingência EPEC")]
        teEPEC = 4,

        [XmlEnum("5"), Description("Contingência FS-DA")]
        teFSDA = 5,

        [XmlEnum("6"), Description("Contingência SVC-AN")]
        teSVCAN = 6,

        [XmlEnum("7"), Description("Contingência SVC-RS")]
        teSVCRS = 7,

        /// <summary>
        /// No member has the value 8, so the numbering jumps from 7 to 9.
        /// </summary>
        [XmlEnum("9"), Description("Contingência off-line NFC-e")]
        teOffLine = 9,
    }
}
