/*
 * Extends that contract with a second call that takes its message body as a string.
 */
using System.Xml;
using ElneRia.Classes.Wsdls;

namespace ElneRia.Interfaces
{
    public interface INfeServicoAutorizacao : INfeServico
    {
        XmlNode ExecuteZip(string nfeDadosMsgZip);
    }
}
