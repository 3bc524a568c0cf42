/*
 * Extension that serializes a consStatServ request to an XML string through
 * FuncoesXml.ClasseParaXmlString.
 */
using ElneRia.Utils;

namespace ElneRia.Classes.Wsdls.Status
{
    public static class ExtconsStatServ
    {
        public static string ObterXmlString(this consStatServ pedStatus)
        {
            return FuncoesXml.ClasseParaXmlString(pedStatus);
        }
    }
}
