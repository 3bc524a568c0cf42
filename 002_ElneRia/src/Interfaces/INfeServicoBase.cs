using System.Xml;

namespace ElneRia.Interfaces
{
    /// <summary>
    /// The message goes in as an XmlNode and the reply comes back as one.
    /// </summary>
    public interface INfeServicoBase
    {
        /// <summary>
        /// Classe para execução do WebServices
        /// </summary>
        /// <param name="nfeDadosMsg">Lote da NFe</param>
        XmlNode Execute(XmlNode nfeDadosMsg);
    }
}
