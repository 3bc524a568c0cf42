/*
 * Turns enum values into text by reflection: ObterAtributo looks up the field named by the value
 * and reads one attribute from it. The Description-based helpers fall back to the member name, but
 * the XmlEnum-based one has no fallback.
 */
using ElneRia.Enums;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ElneRia.Utils
{
    /// <summary>
    /// Texts of the service enums: the XmlEnum value (e.g. "4.00") or the Description.
    /// </summary>
    public static class Auxiliar
    {
        public static string TpAmbParaString(TipoAmbiente tipoAmbiente)
        {
            return ObterAtributo<DescriptionAttribute>(tipoAmbiente)?.Description ?? tipoAmbiente.ToString();
        }

        public static string VersaoServicoParaString(this VersaoServico versaoServico)
        {
            // Requires an XmlEnum on the member. If the value has none, or is an undefined number,
            // ObterAtributo returns null and reading .Name throws NullReferenceException.
            return ObterAtributo<XmlEnumAttribute>(versaoServico).Name;
        }

        /// <summary>
        /// The layout version of the service's messages; blank when the service has no version.
        /// </summary>
        public static string VersaoServicoParaString(this ServicoNFe servicoNFe, VersaoServico? versaoServico)
        {
            return versaoServico.HasValue ? versaoServico.Value.VersaoServicoParaString() : string.Empty;
        }

        public static string TipoEmissaoParaString(this TipoEmissao tipoEmissao)
        {
            return ObterAtributo<DescriptionAttribute>(tipoEmissao)?.Description ?? tipoEmissao.ToString();
        }

        public static string ModeloDocumentoParaString(this ModeloDocumento modeloDocumento)
        {
            // Only ModeloDocumento.NFe gives "NF-e"; every other value, defined or not, gives
            // "NFC-e".
            return ModeloDocumento.NFe.Equals(modeloDocumento) ? "NF-e" : "NFC-e";
        }

        private static T ObterAtributo<T>(Enum valor) where T : Attribute
        {
            // For a number with no member, ToString gives digits such as "99", GetField finds
            // nothing, and the method returns null.
            var campo = valor.GetType().GetField(valor.ToString());
            return campo == null ? null : (T)Attribute.GetCustomAttribute(campo, typeof(T));
        }
    }
}
