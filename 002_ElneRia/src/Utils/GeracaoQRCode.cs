/*
 * Builds the NFC-e QR code content from a signed invoice XML and inserts it into that same XML.
 * GerarConteudo reads the access key, environment, recipient, totals and digest value into a
 * ParametrosQRCode and passes it to GerarQRCODENFCe. That method joins key, environment and token
 * with a SHA-1 hash taken over those fields plus the CSC. The resulting URL goes into an
 * infNFeSupl element placed just before Signature. Nothing is kept between calls.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace ElneRia.Utils
{
    /// <summary>
    /// Classe utilitária para criação do conteúdo do QRCode
    /// </summary>
    public static class GeracaoQRCode
    {
        private static string GetValorXElement(XElement atributo, string valorDefault = "")
        {
            return atributo != null ? atributo.Value : valorDefault;
        }

        private static XNamespace GetNamespace(bool assinatura = false)
        {
            // Signature elements live in the XML-DSig namespace, everything else in the NF-e
            // namespace.
            return assinatura ? "http://www.w3.org/2000/09/xmldsig#" : "http://www.portalfiscal.inf.br/nfe";
        }

        private static string GetCpfCnpj(XElement xmlDest)
        {
            if (xmlDest == null) return string.Empty;

            string cpf = GetValorXElement(xmlDest.Element(GetNamespace() + "CPF"), null);
            string cnpj = GetValorXElement(xmlDest.Element(GetNamespace() + "CNPJ"), null);
            // The CPF wins when both tags are present; a missing dest element, or one with neither
            // tag, gives an empty string.
            return cpf ?? cnpj ?? string.Empty;
        }

        /// <summary>
        /// Gera o link do QRCode com base nos dados do XML da NFCe assinado
        /// </summary>
        /// <param name="dadosXml">XML da NFCe assinado</param>
        /// <param name="csc">CSC utilizado para gerar o link do QRCode</param>
        /// <param name="token">token utilizado para gerar o link do QRCode</param>
        /// <param name="urlQRCode">Url base da sefaz para consulta da NFCe</param>
        /// <param name="urlSefaz">Url para consulta simplificada da NFCe pelo cliente</param>
        /// <returns>O conteúdo do QRCode final</returns>
        public static string GerarConteudo(string dadosXml, string csc, string token, string urlQRCode, string urlSefaz)
        {
            //criar objeto xml em memoria
            var xmlDoc = XElement.Parse(dadosXml);
            // NFe must be a direct child of the parsed root; if it or any of infNFe, total,
            // ICMSTot, Signature, SignedInfo, Reference or ide is missing, a
            // NullReferenceException follows.
            var xmlNFe = xmlDoc.Element(GetNamespace() + "NFe");
            var infNFe = xmlNFe.Element(GetNamespace() + "infNFe");
            var xmlTotal = infNFe.Element(GetNamespace() + "total").Element(GetNamespace() + "ICMSTot");
            var xmlSignature = xmlNFe.Element(GetNamespace(true) + "Signature");
            var xmlSignedInfo = xmlSignature.Element(GetNamespace(true) + "SignedInfo");
            var xmlReference = xmlSignedInfo.Element(GetNamespace(true) + "Reference");
            var xmlIde = infNFe.Element(GetNamespace() + "ide");
            var xmlDest = infNFe.Element(GetNamespace() + "dest");

            var parametro = new ParametrosQRCode();
            //popular dados
            parametro.ambiente = GetValorXElement(xmlIde.Element(GetNamespace() + "tpAmb"));
            // The Id attribute holds the key prefixed with NFe, which is stripped so only the key
            // remains.
            parametro.chave = infNFe.Attribute("Id").Value.Replace("NFe", string.Empty);
            parametro.cpfCnpj = GetCpfCnpj(xmlDest);
            parametro.csc = csc;
            parametro.dataEmissaoFormatada = GetValorXElement(xmlIde.Element(GetNamespace() + "dhEmi"));
            parametro.digestValue = GetValorXElement(xmlReference.Element(GetNamespace(true) + "DigestValue"));
            parametro.token = token;
            parametro.TotalIcms = GetValorXElement(xmlTotal.Element(GetNamespace() + "vICMS"));
            parametro.totalNfe = GetValorXElement(xmlTotal.Element(GetNamespace() + "vNF"));
            parametro.urlQrCode = urlQRCode;

            //gerar Qrcode
            var xmlNfeQrCode = XElement.Parse(
                      $"<infNFeSupl><qrCode><![CDATA[{GerarQRCODENFCe(parametro)}]]></qrCode><urlChave>{urlSefaz}</urlChave></infNFeSupl>");

            //anexar ao documento antes do nó Signature
            xmlSignature.AddBeforeSelf(xmlNfeQrCode);

            // The new element has no namespace, so inside the NF-e default namespace it is written
            // with xmlns=""; removing that attribute from the text makes infNFeSupl read as part
            // of the NF-e namespace.
            return xmlDoc.ToString(SaveOptions.DisableFormatting).Replace("<infNFeSupl xmlns=\"\">", "<infNFeSupl>");
        }

        private static string GerarQRCODENFCe(ParametrosQRCode parametros)
        {
            var urlPartesQrCode = GerarUrlQRCODENFCe(parametros.chave, parametros.csc, parametros.ambiente, parametros.token);

            // The result has the form urlQrCode?p=key|2|ambiente|token|HASH.
            return $"{parametros.urlQrCode}?p={urlPartesQrCode}";
        }

        private static string GerarUrlQRCODENFCe(ParametrosQRCode parametros, bool incluiCSC = false)
        {
            // Query-string form with hexadecimal date and digest; when incluiCSC is set, the CSC
            // is appended with no separator.
            var url = $"chNFe={parametros.chave ?? string.Empty}&nVersao={Constantes.VERSAO_QR_CODE}&tpAmb={parametros.ambiente}";

            if (!string.IsNullOrWhiteSpace(parametros.cpfCnpj))
            {
                url += $"&cDest={parametros.cpfCnpj}";
            }

            url += $"&dhEmi={ConverteStringParaHexadecimal(parametros.dataEmissaoFormatada).ToLower()}" + $"&vNF={parametros.totalNfe}&vICMS={parametros.TotalIcms}";
            url += $"&digVal={ConverteStringParaHexadecimal(parametros.digestValue, false).ToLower()}&cIdToken={parametros.token}";

            if (incluiCSC)
            {
                return url + $"{parametros.csc}";
            }

            return url;
        }

        private static string ConverteStringParaHexadecimal(string conteudo, bool dataHora = true)
        {
            string stringHexadecimal = string.Empty;

            foreach (char item in (conteudo ?? string.Empty).ToCharArray())
            {
                // Each character becomes its code point in upper-case hex without padding, e.g. A
                // gives 41; when dataHora is true only the first 50 hex digits are kept.
                int valorAscii = Convert.ToInt32(item);
                stringHexadecimal += string.Format("{0:X}", valorAscii);
            }

            if (dataHora)
            {
                stringHexadecimal = stringHexadecimal.Substring(0, stringHexadecimal.Length > 50 ? 50 : stringHexadecimal.Length);
            }

            return stringHexadecimal;
        }

        private static string GerarUrlQRCODENFCe(string chave, string csc, string ambiente, string token)
        {
            // int.Parse drops leading zeros from the token, so 000001 is written as 1, and a
            // non-numeric token throws FormatException.
            var texto = $"{chave ?? string.Empty}|2|{ambiente}|{int.Parse(token)}";
            // The CSC is concatenated straight after the token only for hashing; the returned text
            // ends with the hash, not the CSC.
            var hash = GerarHashQRCODENFCe(string.Format("{0}{1}", texto, csc));

            texto += $"|{hash}";

            return texto;
        }

        private static string GerarHashQRCODENFCe(string conteudo)
        {
            try
            {
                // SHA-1 over the ASCII bytes, returned as 40 upper-case hex characters without
                // dashes.
                byte[] SHA1HashData = Encoding.ASCII.GetBytes(conteudo);
                using (var SHA1 = new SHA1CryptoServiceProvider())
                    return BitConverter.ToString(SHA1.ComputeHash(SHA1HashData)).Replace("-", "");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
