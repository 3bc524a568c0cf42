/*
 * Both methods return the XML unchanged. Because they are virtual, subclasses can override them
 * with their own formatting.
 */
namespace ElneRia.Classes.Utilitarias
{
    public class FormataXml
    {
        public virtual string GetXmlEnvioFormatado(string xml)
        {
            return xml;
        }

        public virtual string GetXmlCancelamentoFormatado(string xml)
        {
            return xml;
        }
    }
}
