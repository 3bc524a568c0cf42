namespace ElneRia.Utils
{
    /// <summary>
    /// XML conversions under the names the service classes use; the work is done by Funcoes.
    /// </summary>
    public static class FuncoesXml
    {
        public static string ClasseParaXmlString<T>(T objeto)
        {
            return Funcoes.ConverteClassEmXmlString(objeto);
        }

        public static T XmlStringParaClasse<T>(this string xml)
        {
            return Funcoes.ConverteXmlStringEmClass<T>(xml);
        }
    }
}
