/*
 * Stateless helpers used across the library: XML serialization to and from strings, file and
 * folder handling, hashing, accent removal, barcode and image encoding, and WCF binding limits. No
 * member keeps state, so calls can come in any order. Some build on others: ComprimirArquivo finds
 * its executable through ObterDiretorioLocal, which uses ValidarContraBarraFinal to end the path
 * with a backslash. ConverteClassEmXmlString writes through XmlTextWriterFormatado to drop
 * schema-instance declarations, and GetBasicHttpBinding takes its reader quotas from
 * GetXmlDictionaryReaderQuotas.
 */
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ElneRia.Utils
{
    public static class Funcoes
    {
        public static T ConverteXmlStringEmClass<T>(string xml) //converte stringXML para Class
        {
            var ser = new XmlSerializer(typeof(T));

            using (TextReader reader = new StringReader(xml))
            {
                return (T)ser.Deserialize(reader);
            }
        }

        public static Encoding GetEncodingLatin()
        {
            // The encoding name comes from Constantes.ENCONDING_BRASIL; Email uses this encoding
            // for both subject and body.
            return Encoding.GetEncoding(Constantes.ENCONDING_BRASIL);
        }

        public static string ConverteClassEmXmlString(object objeto) //converte Class para StringXML
        {
            XmlSerializer ser = new XmlSerializer(objeto.GetType());
            MemoryStream ms = new MemoryStream();
            // The formatting writer skips the xmlns:xsi and xmlns:xsd declarations that
            // XmlSerializer would otherwise add to the root element.
            ser.Serialize(new XmlTextWriterFormatado(ms, Encoding.UTF8), objeto);
            // Serialization leaves the position at the end of the stream, so it is rewound before
            // the text is read back.
            ms.Seek(0, SeekOrigin.Begin);
            return new StreamReader(ms, Encoding.UTF8).ReadToEnd();
        }
        public static string ObterDiretorioLocal()
        {
            string retorno = AppDomain.CurrentDomain.BaseDirectory;
            ValidarContraBarraFinal(ref retorno);
            return retorno;
        }
        public static void ValidarContraBarraFinal(ref string diretorio)
        {
            // Null, empty or whitespace input falls back to the C drive root; otherwise a
            // backslash is added only if missing, e.g. D:\dados becomes D:\dados\ while D:\dados\
            // stays as it is.
            diretorio = string.IsNullOrWhiteSpace(diretorio) ? @"C:\" : diretorio;
            if (!@"\".Equals(diretorio.Substring(diretorio.Length - 1, 1)))
            {
                diretorio += @"\";
            }
        }
        public static string ComprimirArquivo(string nomeArquivo)
        {
            // The executable is looked up in the DLLs folder under the application's base
            // directory, first with this capitalization and then in lower case; if neither exists
            // the exception names the lower-case path.
            var arquivoWinrar = ObterDiretorioLocal() + @"DLLs\WinRAR.exe";

            if (!File.Exists(arquivoWinrar))
            {
                arquivoWinrar = ObterDiretorioLocal() + @"DLLs\winrar.exe";
            }

            if (!File.Exists(arquivoWinrar))
            {
                throw new Exception(string.Format("Arquivo {0} não foi encontrado", arquivoWinrar));
            }

            // Every .xml occurrence in the name is replaced, so C:\nf\nota.xml yields
            // C:\nf\nota.zip in the same folder.
            string NomeArquivoZip = nomeArquivo.Replace(".xml", ".zip");
            // The a command adds the file to the archive, -ep1 stores only the file name without
            // its folder, and -afzip selects ZIP format; both paths are quoted so spaces in them
            // survive.
            string parametros = string.Format("a -ep1 -afzip \"{0}\" \"{1}\"", NomeArquivoZip, nomeArquivo);

            System.Diagnostics.Process p = System.Diagnostics.Process.Start(arquivoWinrar, parametros);
            p.WaitForExit();

            return NomeArquivoZip;
        }
        public static string GetDetalheErro(Exception excecao)
        {
            // Follows InnerException links recursively and returns only the innermost message; the
            // outer messages are discarded.
            if (excecao.InnerException == null)
            {
                return excecao.Message;
            }
            else
            {
                return GetDetalheErro(excecao.InnerException);
            }
        }
        public static void ExcluirArquivo(string nomeArquivo)
        {
            try
            {
                // Any failure, such as a missing directory or a locked file, is swallowed
                // silently.
                System.IO.File.Delete(nomeArquivo);
            }
            catch (Exception)
            {
            }
        }
        public static void SalvarArquivo(string nomeArquivo, string conteudo)
        {
            try
            {
                // Deleting first makes the appending writer start from an empty file, so the
                // content replaces the old file instead of extending it; WriteLine adds a trailing
                // newline and any error is ignored.
                ExcluirArquivo(nomeArquivo);
                StreamWriter strWriter = new StreamWriter(nomeArquivo, true, Encoding.UTF8);
                strWriter.WriteLine(conteudo);
                strWriter.Close();
            }
            catch (Exception)
            {
            }
        }
        public static string RemoverAcentuacao(string valor)
        {
            StringBuilder sb = new StringBuilder();
            // Decomposition splits an accented letter into its base letter plus combining marks,
            // e.g. é into e and U+0301; dropping the NonSpacingMark characters leaves e, and ç
            // leaves c. Null input throws.
            string stFormD = valor.Normalize(NormalizationForm.FormD);
            int len = stFormD.Length;
            System.Globalization.UnicodeCategory uc;
            for (int i = 0; i < len; i++)
            {
                uc = System.Globalization.CharUnicodeInfo.GetUnicodeCategory(stFormD[i]);
                if (uc != System.Globalization.UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(stFormD[i]);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Irá formatar a chave de autorização conforme o padrão da SEFAZ, instruções:
        /// 4 em 4 alfanuméricos apartir do início, irá inserir uma barra de espaço.
        /// </summary>
        /// <param name="chaveAutorizacao">Chave 44 alfanumérica de autorização</param>
        /// <returns></returns>
        public static string FormatarChaveAutorizacao(string chaveAutorizacao)
        {
            string chaveFormatada = string.Empty;

            if (!string.IsNullOrWhiteSpace(chaveAutorizacao))
            {
                int posicao = 0;
                // Eleven blocks of four cover the 44-character key, each followed by a space, so
                // the result has 55 characters and ends with a space; a shorter key makes
                // Substring throw ArgumentOutOfRangeException.
                for (int i = 0; i < 11; i++)
                {
                    chaveFormatada += chaveAutorizacao.Substring(posicao, 4) + " ";
                    posicao += 4;
                }

                return chaveFormatada;
            }

            return string.Empty;
        }

        public static string ConvertImageToBase64(Image image)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);

                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Gera imagem em Bitmap de um conteúdo validado como CODEBAR
        /// </summary>
        /// <param name="width">largura imagem</param>
        /// <param name="height">altura imagem</param>
        /// <param name="conteudo">string a ser convertida em imagem CODEBAR</param>
        /// <returns>imagem em Bitmap</returns>
        public static Bitmap GerarImagemCodigoBarras(int width, int height, string conteudo)
        {
            try
            {
                // The TextBox only carries the text and is disposed together with its font once
                // the barcode is written.
                System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
                txt.Text = conteudo;
                txt.Font = new System.Drawing.Font("Arial", 10);

                // PureBarcode leaves out the human-readable text under the bars, and Margin 0
                // removes the blank border.
                ZXing.Common.EncodingOptions opcoes = new ZXing.Common.EncodingOptions()
                {
                    Width = width,
                    Height = height,
                    Margin = 0,
                    PureBarcode = true
                };

                ZXing.BarcodeWriter barCodeWriter = new ZXing.BarcodeWriter()
                {
                    Options = opcoes,
                    Format = ZXing.BarcodeFormat.CODE_128
                };

                // The writer's bitmap is copied into a new Bitmap scaled to width by height and
                // then disposed; the caller owns the returned image and must dispose it.
                using (var codigoBarras = barCodeWriter.Write(txt.Text))
                using (txt)
                using (txt.Font)
                    return new Bitmap(codigoBarras, width, height);
            }
            catch
            {
                throw;
            }
        }

        public static string GerarHashSha1(string valor)
        {
            try
            {
                byte[] SHA1HashData = Encoding.ASCII.GetBytes(valor);
                SHA1CryptoServiceProvider SHA1 = new SHA1CryptoServiceProvider();

                // ASCII turns any non-ASCII character into a question mark before hashing; the
                // digest goes to hex and back to bytes, so the result equals the Base64 of the
                // 20-byte SHA-1 digest, always 28 characters.
                string hexHash = BitConverter.ToString(SHA1.ComputeHash(SHA1HashData)).Replace("-", "");
                var bytes = new byte[hexHash.Length / 2];
                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = Convert.ToByte(hexHash.Substring(i * 2, 2), 16);
                }

                return Convert.ToBase64String(bytes);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Método para gerar a hash completa msg5 no padrão utilizado em partilha de arquivo xml assinado
        /// </summary>
        /// <param name="valor">String para aplicar algoritmo de hash md5</param>
        /// <returns>String hash gerada</returns>
        public static string GerarHashMD5(string valor)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            // The 16-byte digest becomes 32 hexadecimal characters, written lower-case per byte
            // and then upper-cased as a whole.
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(valor));
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < hash.Length; i++)
            {
                stringBuilder.Append(hash[i].ToString("x2"));
            }

            return stringBuilder.ToString().ToUpper();
        }

        public static XmlDocument CriarXmlDocument(string xml)
        {
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);

            return xmlDoc;
        }

        public static string GetValorXElement(XElement atributo, string valorDefault = "")
        {
            return atributo != null ? atributo.Value : valorDefault;
        }

        public static System.ServiceModel.BasicHttpBinding GetBasicHttpBinding()
        {
            // All size limits are raised to int.MaxValue so large SOAP messages are not rejected
            // by the binding's default quotas.
            return new System.ServiceModel.BasicHttpBinding()
            {
                MaxBufferSize = int.MaxValue,
                MaxReceivedMessageSize = int.MaxValue,
                ReaderQuotas = GetXmlDictionaryReaderQuotas()
            };
        }
        public static XmlDictionaryReaderQuotas GetXmlDictionaryReaderQuotas()
        {
            return new XmlDictionaryReaderQuotas()
            {
                MaxStringContentLength = int.MaxValue,
                MaxArrayLength = int.MaxValue,
                MaxBytesPerRead = int.MaxValue,
                MaxDepth = int.MaxValue,
                MaxNameTableCharCount = int.MaxValue
            };
        }

        public static void CriarDiretorio(string diretorio)
        {
            try
            {
                // CreateDirectory also builds any missing parent folders; any failure is replaced
                // by an exception naming the directory, and the original cause is lost.
                if (!Directory.Exists(diretorio))
                {
                    Directory.CreateDirectory(diretorio);
                }
            }
            catch (Exception)
            {
                throw new Exception($"Não foi possivel criar o diretório {diretorio}!");
            }
        }
    }
}
