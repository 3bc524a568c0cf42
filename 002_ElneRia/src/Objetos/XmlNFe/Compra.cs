/*
 * Plain XML shape for the xNEmp, xPed and xCont fields.
 */
namespace ElneRia.Objetos.XmlNFe
{
    public class Compra
    {
        public string xNEmp { get; set; }
        public string xPed { get; set; }
        public string xCont { get; set; }
    }
}
