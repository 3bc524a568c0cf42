using System.Xml.Serialization;

namespace ElneRia.Enums
{
    /// <summary>
    /// Código de Regime Tributário
    /// </summary>
    public enum CRT
    {
        /// <summary>
        /// Simples Nacional
        /// </summary>
        [XmlEnum("1")]
        SimplesNacional = 1,

        /// <summary>
        /// Simples Nacional - Excesso de Sublimite
        /// </summary>
        [XmlEnum("2")]
        SimplesNacionalExcessoSublimite = 2,

        /// <summary>
        /// Regime Normal
        /// </summary>
        [XmlEnum("3")]
        RegimeNormal = 3,
    }
}
