/*
 * XmlSerializer writes these members as the digits 0 or 1, not their names.
 */
using System.Xml.Serialization;

namespace ElneRia.Enums
{
    public enum ConsumidorFinal : int
    {
        [XmlEnum("0")]
        cfNao = 0,

        [XmlEnum("1")]
        cfConsumidorFinal = 1,
    }
}
