/*
 * Print type; XmlSerializer writes 0 to 5, the same as the integer values, and tiSemGeracao is the
 * zero default.
 */
using System.Xml.Serialization;

namespace ElneRia.Enums
{
    public enum TipoImpressao : int
    {
        [XmlEnum("0")]
        tiSemGeracao = 0,

        [XmlEnum("1")]
        tiRetrato = 1,

        [XmlEnum("2")]
        tiPaisagem = 2,

        [XmlEnum("3")]
        tiSimplificado = 3,

        [XmlEnum("4")]
        tiNFCe = 4,

        [XmlEnum("5")]
        tiMsgEletronica = 5,
    }
}
