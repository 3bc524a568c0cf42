/*
 * Tests the Manager calls that need no outside service: certificate configuration, the log switch,
 * QR code insertion, the digests and the lookup of service addresses. Each Manager call returns a
 * JSON string. Ambiente.Json parses it, and the tests read its valido, mensagem and valor fields.
 * Configuration is kept in the Manager instance, so a test sees each Configurar call change later
 * replies from the same object.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace ElneRia.Tests
{
    public class ManagerTests
    {
        [Fact]
        public void ConfigurarComCertificadoDoRepositorio()
        {
            var manager = new Manager();
            // A Manager that has not been configured yet reports "0".
            Assert.Equal("0", (string)Ambiente.Json(manager.ServicoConfigurado())["valor"]);

            var resposta = Ambiente.Json(manager.Configurar(Ambiente.Configuracao()));
            Assert.Equal(1, (int)resposta["valido"]);
            Assert.Equal("1", (string)Ambiente.Json(manager.ServicoConfigurado())["valor"]);

            // A Configurar call with an unknown certificate serial fails and sets the flag back to
            // "0", even after an earlier success on the same instance.
            resposta = Ambiente.Json(manager.Configurar(Ambiente.Configuracao("0A0B0C")));
            Assert.Equal(0, (int)resposta["valido"]);
            Assert.Equal("Certificado digital nº 0A0B0C não encontrado!", (string)resposta["mensagem"]);
            Assert.Equal("0", (string)Ambiente.Json(manager.ServicoConfigurado())["valor"]);
        }

        [Fact]
        public void AtivarLogDecideSeOLogEGravado()
        {
            var log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MANAGER_DLL.LOG");
            var manager = new Manager();
            manager.Configurar(Ambiente.Configuracao(ativarLog: 0));
            // The file is deleted after logging is turned off, so the check below sees only what
            // ConsultarNota writes. File.Delete does nothing if the file is absent.
            File.Delete(log);
            manager.ConsultarNota("123");
            Assert.False(File.Exists(log));

            manager.Configurar(Ambiente.Configuracao(ativarLog: 1));
            manager.ConsultarNota("123");
            Assert.Contains("ConsultarNota => 123", File.ReadAllText(log));
            // Logging is turned off and the file removed again, so later tests in the same base
            // directory start without a log.
            manager.Configurar(Ambiente.Configuracao(ativarLog: 0));
            File.Delete(log);
        }

        [Fact]
        public void GerarQRCodeInsereInfNFeSuplAntesDaAssinatura()
        {
            var chave = Amostras.Chave(7, "65");
            var resposta = Ambiente.Json(new Manager().GerarQRCode(Amostras.EnviNFe(chave), "CSC123", "000001", "http://qrcode.sefaz/consulta", "http://sefaz/chave"));
            Assert.Equal(1, (int)resposta["valido"]);

            var nfe = XElement.Parse((string)resposta["valor"]).Element(XName.Get("NFe", Amostras.Ns));
            var suplemento = nfe.Element(XName.Get("infNFeSupl", Amostras.Ns));
            // The supplement must come directly before Signature, that is, it is inserted ahead of
            // the signature and not appended after it.
            Assert.Equal("Signature", ((XElement)suplemento.NextNode).Name.LocalName);
            // The expected QR text is the key and three fixed fields joined by pipes. The hash is
            // SHA-1 of that text with the CSC appended, as uppercase hex: BitConverter gives
            // "AB-CD-..." and the dashes are then removed.
            var texto = $"{chave}|2|2|1";
            var hash = BitConverter.ToString(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(texto + "CSC123"))).Replace("-", "");
            Assert.Equal($"http://qrcode.sefaz/consulta?p={texto}|{hash}", suplemento.Element(XName.Get("qrCode", Amostras.Ns)).Value);
            Assert.Equal("http://sefaz/chave", suplemento.Element(XName.Get("urlChave", Amostras.Ns)).Value);
        }

        [Fact]
        public void GerarMD5EGerarHash()
        {
            var manager = new Manager();
            // Both are the standard MD5 test values for "abc" and for empty input, in uppercase
            // hex, so null is digested as an empty string.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", (string)Ambiente.Json(manager.GerarMD5("abc"))["valor"]);
            Assert.Equal("D41D8CD98F00B204E9800998ECF8427E", (string)Ambiente.Json(manager.GerarMD5(null))["valor"]);
            // GerarHash returns Base64 of SHA-1 over UTF-8 bytes, unlike the hex output of
            // GerarMD5.
            Assert.Equal(Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes("abc"))), (string)Ambiente.Json(manager.GerarHash("abc"))["valor"]);
        }

        [Fact]
        public void EnderecoDoServicoPrecisaSerUnico()
        {
            // Only a 3.10 address is configured, so the 4.00 lookup finds nothing, and the message
            // names every lookup key.
            var nenhum = Ambiente.Configurado(Ambiente.Configuracao(enderecos: Ambiente.Endereco("NfeStatusServico", "3.10")));
            Assert.Equal("Serviço NfeStatusServico, versão 4.00, não disponível para a UF SP, no ambiente de Homologação para emissão tipo Normal, documento: NF-e!",
                (string)Ambiente.Json(nenhum.ConsultarStatusServico())["mensagem"]);

            // Two identical entries are reported as an error rather than one of them being picked.
            var dois = Ambiente.Configurado(Ambiente.Configuracao(enderecos: Ambiente.Endereco("NfeStatusServico") + Ambiente.Endereco("NfeStatusServico")));
            Assert.Equal("A função ObterUrlServico obteve mais de um resultado!", (string)Ambiente.Json(dois.ConsultarStatusServico())["mensagem"]);
        }
    }
}
