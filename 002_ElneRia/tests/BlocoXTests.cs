/*
 * Runs Manager's BlocoX transmit, consult, reprocess and cancel calls against a local HTTP server
 * at Url and checks the JSON they return. Resposta unwraps each reply by asserting valido and
 * parsing the inner valor string. Transmitir sends a ReducaoZ file and returns its recibo, which
 * the other tests send back inside a Manutencao message. The constructor puts WinRAR.exe in the
 * DLLs folder before any call runs.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.Xml;
using System.Xml;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ElneRia.Tests
{
    /// <summary>
    /// The BlocoX jobs through Manager against stubs/blocox.py (127.0.0.1:8086), with the WinRAR
    /// stand-in put in the DLLs folder where Funcoes.ComprimirArquivo looks for it.
    /// </summary>
    public class BlocoXTests
    {
        const string Url = "http://127.0.0.1:8086/";
        readonly string pasta = Ambiente.Pasta();
        readonly string serial = Ambiente.Certificado().SerialNumber;

        /// <summary>
        /// xUnit builds a new instance for every test, so the copy runs before each one, and the
        /// overwrite flag keeps repeated copies from failing.
        /// </summary>
        public BlocoXTests()
        {
            var dlls = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DLLs")).FullName;
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/bin/WinRAR.exe"), Path.Combine(dlls, "WinRAR.exe"), true);
        }

        static string Manutencao(string recibo)
        {
            return $"<Manutencao Versao=\"1.0\"><Mensagem><Recibo>{recibo}</Recibo><Motivo>Teste do substituto</Motivo></Mensagem></Manutencao>";
        }

        static JObject Resposta(string resposta)
        {
            // valor is itself a JSON string, so it is parsed a second time. A failed call stops
            // the test, with mensagem as the assertion text.
            var json = Ambiente.Json(resposta);
            Assert.True(1 == (int)json["valido"], (string)json["mensagem"]);
            return JObject.Parse((string)json["valor"]);
        }

        string Transmitir()
        {
            var envio = Directory.CreateDirectory(Path.Combine(pasta, "Envio")).FullName;
            var arquivo = Path.Combine(envio, "ReducaoZ.xml");
            // Transmitting consumes the file: afterwards the original and its _ASSINADO copy must
            // be gone from Envio, and Retorno/ReducaoZ.xml must hold the recibo.
            File.WriteAllText(arquivo, "<ReducaoZ Versao=\"1.0\"><Mensagem><Estabelecimento><Ie>123456789</Ie></Estabelecimento><Ecf><NumeroFabricacao>BE0123456789</NumeroFabricacao><DadosReducaoZ><CRZ>10</CRZ></DadosReducaoZ></Ecf></Mensagem></ReducaoZ>");
            var resposta = Resposta(new Manager().TransmitirArquivoBlocoX(serial, arquivo, Url));

            Assert.Equal("0", (string)resposta["SituacaoProcessamentoCodigo"]);
            Assert.Contains((string)resposta["Recibo"], File.ReadAllText(Path.Combine(pasta, "Retorno", "ReducaoZ.xml")));
            Assert.False(File.Exists(arquivo));
            Assert.False(File.Exists(Path.Combine(envio, "ReducaoZ_ASSINADO.xml")));
            return (string)resposta["Recibo"];
        }

        [Fact]
        public void TransmitirArquivoBlocoX()
        {
            Assert.Matches("^[0-9]{14}$", Transmitir());
        }

        [Fact]
        public void ConsultarReciboBlocoX()
        {
            var consulta = Resposta(new Manager().ConsultarReciboBlocoX(serial, Manutencao(Transmitir()), Url));
            Assert.Equal("0", (string)consulta["SituacaoOperacaoCodigo"]);
            Assert.Equal("1", (string)consulta["Arquivo"]["SituacaoProcessamentoCodigo"]);
            Assert.Equal("1", (string)Resposta(new Manager().ConsultarReciboBlocoX(serial, Manutencao("00000000000000"), Url))["SituacaoOperacaoCodigo"]);
        }

        [Fact]
        public void ReprocessarReciboBlocoX()
        {
            var recibo = Transmitir();
            var manager = new Manager();
            // The consult's reply is ignored. Only the reprocess reply is checked, and it must
            // report processing code 0.
            manager.ConsultarReciboBlocoX(serial, Manutencao(recibo), Url);
            Assert.Equal("0", (string)Resposta(manager.ReprocessarReciboBlocoX(serial, Manutencao(recibo), Url))["Arquivo"]["SituacaoProcessamentoCodigo"]);
        }

        [Fact]
        public void CancelarReciboBlocoX()
        {
            var recibo = Transmitir();
            var manager = new Manager();
            // Cancel reports processing code 3, and a consult made after it must describe the file
            // as cancelled.
            Assert.Equal("3", (string)Resposta(manager.CancelarReciboBlocoX(serial, Manutencao(recibo), Url))["Arquivo"]["SituacaoProcessamentoCodigo"]);
            Assert.Equal("Arquivo cancelado", (string)Resposta(manager.ConsultarReciboBlocoX(serial, Manutencao(recibo), Url))["SituacaoOperacaoDescricao"]);
        }

        [Fact]
        public void CertificadoDesconhecidoEServidorParado()
        {
            var manager = new Manager();
            // An unknown serial yields the certificate message instead of a network error. A port
            // with no listener yields "Connection refused" even with a valid certificate.
            Assert.Equal("O certificado digital não foi localizado e o arquivo fiscal de Estoque não foi gerado corretamente e transmitido para a SEFAZ, verifique a configuração do sistema.",
                (string)Ambiente.Json(manager.ConsultarReciboBlocoX("0A0B", Manutencao("1"), Url))["mensagem"]);
            Assert.Equal("Connection refused", (string)Ambiente.Json(manager.CancelarReciboBlocoX(serial, Manutencao("1"), "http://127.0.0.1:9/"))["mensagem"]);
        }

        [Fact]
        public void AssinaturaVaiParaOPaiDaMensagem()
        {
            // A private instance method taking the serial, XML text or a file path, and a flag
            // that chooses between the two.
            var assinar = typeof(Manager).GetMethod("RealizarAssinaturaXml", BindingFlags.NonPublic | BindingFlags.Instance);
            // With false the argument is XML text and the signed text is returned. The Signature
            // must sit in Grupo, the parent of Mensagem, not in the root.
            var xml = (string)assinar.Invoke(new Manager(), new object[] { serial, "<Raiz><Outro/><Grupo><Mensagem><Recibo>1</Recibo></Mensagem></Grupo></Raiz>", false });

            var documento = new XmlDocument();
            documento.LoadXml(xml);
            var assinatura = (XmlElement)documento.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
            Assert.Equal("Grupo", assinatura.ParentNode.Name);
            var verificacao = new SignedXml(documento);
            verificacao.LoadXml(assinatura);
            // The true argument checks only the signature against the certificate's key, without
            // validating the chain.
            Assert.True(verificacao.CheckSignature(Ambiente.Certificado(), true));

            var arquivo = Path.Combine(pasta, "Estoque.xml");
            File.WriteAllText(arquivo, Manutencao("1"));
            // With true the argument is a file path. The signed copy is written beside it with
            // _ASSINADO before the extension and the original is deleted; the expected path is
            // joined with a backslash.
            Assert.Equal($"{pasta}\\Estoque_ASSINADO.xml", (string)assinar.Invoke(new Manager(), new object[] { serial, arquivo, true }));
            Assert.False(File.Exists(arquivo));
            // PreserveWhitespace keeps whitespace nodes from being dropped before the digest is
            // computed again.
            documento = new XmlDocument { PreserveWhitespace = true };
            documento.Load(Path.Combine(pasta, "Estoque_ASSINADO.xml"));
            verificacao = new SignedXml(documento);
            verificacao.LoadXml((XmlElement)documento.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
            Assert.True(verificacao.CheckSignature(Ambiente.Certificado(), true));
        }
    }
}
