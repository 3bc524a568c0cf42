using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
	/// <remarks />
	[System.Xml.Serialization.XmlRootAttribute("infNFeSupl")]
	public class infNFeSupl {
		
		/// <remarks />
		public string qrCode { get; set; }
	}
}
