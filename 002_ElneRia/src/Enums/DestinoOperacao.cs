/*
 * Operation destination; XmlSerializer writes the digits 1, 2 or 3, not the member names.
 */
using System.Xml.Serialization;

namespace ElneRia.Enums
{
    public enum DestinoOperacao : int
    {
        [XmlEnum("1")]
        doInterna = 1,

        [XmlEnum("2")]
        doInterestadual = 2,

        [XmlEnum("3")]
        doExterior = 3,
    }
}
