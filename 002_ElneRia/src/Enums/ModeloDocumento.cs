/*
 * Document model; the XML text and the integer value are both 55 or 65.
 */
using System.Xml.Serialization;

namespace ElneRia.Enums
{
    public enum ModeloDocumento : int
    {
        [XmlEnum("55")]
        NFe = 55,

        [XmlEnum("65")]
        NFCe = 65,
    }
}
