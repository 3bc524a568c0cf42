/*
 * Holds only the CST code of an IPI group, for XML output.
 */
namespace ElneRia.Objetos.XmlNFe {
    public class TIpiIPINT {
        public string CST { get; set; }
    }
}
