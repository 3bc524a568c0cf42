using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    /// <summary>
    /// Invoice totals; each group is written only when it is not null.
    /// </summary>
    public class TotaisNota
    {
        /// <remarks />
        public GrupoTotaisIcms ICMSTot { get; set; }

        /// <remarks />
        public GrupoTotaisIss ISSQNtot { get; set; }

        /// <remarks />
        public TNFeInfNFeTotalRetTrib retTrib { get; set; }
    }
}
