/*
 * Checks an outgoing XML string against the XSD for its service. ObterArquivoSchema picks the file
 * name from the service, event type, version and lot flag. Valida then joins that name to the
 * configured schema folder, loads the schema and reads the whole document through a validating
 * reader. Problems are collected rather than thrown one by one, and the exception is raised only
 * after the read ends.
 */
using ElneRia.Classes.Utilitarias;
using ElneRia.Enums;
using ElneRia.Excecoes;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace ElneRia.Utils
{
    /// <summary>
    /// Validates a request against its XSD in ConfiguracaoServicoNfe.diretorioSchemas before it is
    /// sent. Every schema error is gathered into one NfeValidacaoException.
    /// </summary>
    public static class Validador
    {
        public static void Valida(ServicoNFe servicoNFe, TipoRecepcaoEvento tipoRecepcaoEvento, VersaoServico versaoServico, string xml, bool loteNfe)
        {
            // A null diretorioSchemas becomes empty, so the schema name is then resolved against
            // the current directory. ObterArquivoSchema runs first and can throw before the file
            // check.
            var arquivoSchema = Path.Combine(ConfiguracaoServicoNfe.GetInstancia().diretorioSchemas ?? string.Empty, ObterArquivoSchema(servicoNFe, tipoRecepcaoEvento, versaoServico, loteNfe));
            if (!File.Exists(arquivoSchema))
                throw new NfeValidacaoException($"Arquivo de schema {arquivoSchema} não encontrado!");

            var configuracao = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            // Lets the XSD's include and import references load from paths relative to the schema
            // file.
            configuracao.Schemas.XmlResolver = new XmlUrlResolver();
            configuracao.Schemas.Add(null, arquivoSchema);

            var erros = new StringBuilder();
            // Warnings are collected too. Since any text in erros fails validation, a warning
            // alone also raises the exception.
            configuracao.ValidationEventHandler += (sender, e) => erros.AppendLine($"{(e.Severity == XmlSeverityType.Error ? "Erro" : "Aviso")}: {e.Message}");

            using (var leitor = XmlReader.Create(new StringReader(xml), configuracao))
            {
                // The empty loop drives validation, because the reader checks nodes only as it
                // reads them. Malformed XML throws XmlException from Read, not
                // NfeValidacaoException.
                while (leitor.Read())
                {
                }
            }

            if (erros.Length > 0)
                throw new NfeValidacaoException($"Erro na validação do schema {Path.GetFileName(arquivoSchema)}: {erros.ToString().Trim()}");
        }

        private static string ObterArquivoSchema(ServicoNFe servicoNFe, TipoRecepcaoEvento tipoRecepcaoEvento, VersaoServico versaoServico, bool loteNfe)
        {
            var versao = versaoServico.VersaoServicoParaString();
            switch (servicoNFe)
            {
                case ServicoNFe.NfeStatusServico:
                    return $"consStatServ_v{versao}.xsd";
                case ServicoNFe.NFeAutorizacao:
                    // loteNfe chooses the lot schema over the single-note one: for version 4.00
                    // this gives enviNFe_v4.00.xsd or nfe_v4.00.xsd.
                    return loteNfe ? $"enviNFe_v{versao}.xsd" : $"nfe_v{versao}.xsd";
                case ServicoNFe.NfeConsultaProtocolo:
                    return $"consSitNFe_v{versao}.xsd";
                case ServicoNFe.NfeInutilizacao:
                    return $"inutNFe_v{versao}.xsd";
                case ServicoNFe.RecepcaoEvento:
                    switch (tipoRecepcaoEvento)
                    {
                        case TipoRecepcaoEvento.Cancelamento:
                            // Event schemas are fixed at v1.00 whatever versaoServico is.
                            return "envEventoCancNFe_v1.00.xsd";
                        case TipoRecepcaoEvento.CartaCorrecao:
                            return "envCCe_v1.00.xsd";
                    }
                    // Any other event type, and any service not listed, falls through to the
                    // exception below.
                    break;
            }

            throw new NfeValidacaoException($"Não há schema para o serviço {servicoNFe} {tipoRecepcaoEvento}!");
        }
    }
}
