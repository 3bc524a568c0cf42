/*
 * Payment indicator written to XML as 0, 1 or 2, equal to the integer values.
 */
using System.Xml.Serialization;

namespace ElneRia.Enums
{
    public enum IndicadorPagamento : int
    {
        [XmlEnum("0")]
        ipVista = 0,

        [XmlEnum("1")]
        ipPrazo = 1,

        [XmlEnum("2")]
        ipOutras = 2,
    }
}
