/*
 * Purpose of the NF-e; XmlSerializer emits 1 to 4, matching each member's integer value.
 */
using System.Xml.Serialization;

namespace ElneRia.Enums
{
    public enum FinalidadeNFe : int
    {
        [XmlEnum("1")]
        fnNormal = 1,

        [XmlEnum("2")]
        fnComplementar = 2,

        [XmlEnum("3")]
        fnAjuste = 3,

        [XmlEnum("4")]
        fnDevolucao = 4,
    }
}
