/*
 * Service versions; XmlSerializer writes the dotted string, so v310 becomes 3.10.
 */
using System.Xml.Serialization;

namespace ElneRia.Enums
{
    /// <summary>
    /// Versão do Web Service
    /// </summary> 
    public enum VersaoServico
    {
        /// <summary>
        /// Integers run opposite to version order, so v400 is numerically smallest and is the zero
        /// default.
        /// </summary>
        [XmlEnum("4.00")]
        v400 = 0,

        [XmlEnum("3.10")]
        v310 = 1,

        [XmlEnum("2.00")]
        v200 = 2,

        [XmlEnum("1.01")]
        v101 = 3,

        [XmlEnum("1.00")]
        v100 = 4,
    }
}
