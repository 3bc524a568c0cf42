using System.ComponentModel;
using System.Xml.Serialization;

namespace ElneRia.Enums
{
    /// <summary>
    /// Identificação do Ambiente
    /// </summary> 
    public enum TipoAmbiente
    {
        /// <summary>
        /// Producao = 1
        /// </summary>
        [XmlEnum("1"), Description("Produção")]
        taProducao = 1,

        /// <summary>
        /// Homologacao = 2
        /// </summary>
        [XmlEnum("2"), Description("Homologação")]
        taHomologacao = 2,
    }
}
