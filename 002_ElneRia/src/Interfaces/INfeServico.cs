/*
 * Contract pairing a settable header object with a call that takes an XML node and returns one.
 */
using System.Xml;
using ElneRia.Classes.Wsdls;

namespace ElneRia.Interfaces
{
    public interface INfeServico
    {
        nfeCabecMsg nfeCabecMsg { get; set; }

        XmlNode Execute(XmlNode nfeDadosMsg);
    }
}
