/*
 * Buyer presence; XmlSerializer writes each member's integer value as text.
 */
using System.Xml.Serialization;

namespace ElneRia.Enums
{
    public enum PresencaComprador : int
    {
        [XmlEnum("0")]
        pcNao = 0,

        [XmlEnum("1")]
        pcPresencial = 1,

        [XmlEnum("2")]
        pcInternet = 2,

        [XmlEnum("3")]
        pcTeleatendimento = 3,

        [XmlEnum("4")]
        pcEntregaDomicilio = 4,

        /// <summary>
        /// Values jump from 4 to 9, so XML text 5 to 8 matches no member and XmlSerializer rejects
        /// it.
        /// </summary>
        [XmlEnum("9")]
        pcOutros = 9,
    }
}
