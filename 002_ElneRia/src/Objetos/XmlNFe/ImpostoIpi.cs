/*
 * Maps the IPI group as cEnq plus one object that XmlSerializer writes as IPITrib or IPINT,
 * depending on its runtime type.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    public class ImpostoIpi
    {
        public string cEnq { get; set; }

        /// <summary>
        /// IPITrib or IPINT, chosen by the runtime type.
        /// </summary>
        [XmlElement("IPINT", typeof(TIpiIPINT))]
        [XmlElement("IPITrib", typeof(TIpiIPITrib))]
        public object tributo { get; set; }
    }

    /// <summary>
    /// Carries the taxed IPI figures. vIPI is stored as given and is not derived from vBC and pIPI.
    /// </summary>
    public class TIpiIPITrib
    {
        public string CST { get; set; }
        public decimal vBC { get; set; }
        public decimal pIPI { get; set; }
        public decimal vIPI { get; set; }
    }
}
