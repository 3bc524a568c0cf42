/*
 * Root enviNFe element that wraps a single Nfe for sending.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
	[XmlRoot("enviNFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
	public class enviNFe
	{
		[XmlAttribute("versao")]
		public string versao { get; set; }
		public string idLote { get; set; }
		public string indSinc { get; set; }
		public Nfe NFe { get; set; }

		public enviNFe()
		{

		}

		/// <summary>
		/// Presets idLote and indSinc to "1". The empty constructor leaves both null, for reading.
		/// </summary>
		public enviNFe(string versao)
		{
			this.versao = versao;
			this.idLote = "1";
			this.indSinc = "1";
		}
	}
}
