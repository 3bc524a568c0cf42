/*
 * Sync flag; XmlSerializer writes 0 for Assincrono and 1 for Sincrono.
 */
using System.Xml.Serialization;

namespace ElneRia.Enums
{
    public enum IndicadorSincronizacao : int
    {
        [XmlEnum("0")]
        Assincrono = 0,

        [XmlEnum("1")]
        Sincrono = 1,
    }
}
