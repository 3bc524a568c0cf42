/*
 * Entry or exit; the XML text 0 or 1 equals the integer value.
 */
using System.Xml.Serialization;

namespace ElneRia.Enums
{
    public enum TipoNFe : int
    {
        [XmlEnum("0")]
        tnEntrada = 0,

        [XmlEnum("1")]
        tnSaida = 1,
    }
}
