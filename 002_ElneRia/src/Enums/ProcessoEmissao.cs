/*
 * Emission process; XmlSerializer writes 0 to 3, so the XML digit always equals the member's
 * integer value.
 */
using System.Xml.Serialization;

namespace ElneRia.Enums
{
    public enum ProcessoEmissao : int
    {
        [XmlEnum("0")]
        peAplicativoContribuinte = 0,

        [XmlEnum("1")]
        peAvulsaFisco = 1,

        [XmlEnum("2")]
        peAvulsaContribuinte = 2,

        [XmlEnum("3")]
        peContribuinteAplicativoFisco = 3,
    }
}
