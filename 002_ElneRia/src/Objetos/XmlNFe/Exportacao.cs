/*
 * Plain XML shape for the UFSaidaPais, xLocExporta and xLocDespacho fields.
 */
namespace ElneRia.Objetos.XmlNFe
{
    public class Exportacao
    {
        public string UFSaidaPais { get; set; }
        public string xLocExporta { get; set; }
        public string xLocDespacho { get; set; }
    }
}
