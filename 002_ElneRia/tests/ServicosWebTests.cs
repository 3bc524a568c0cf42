/*
 * Tests the Manager calls that reach network services other than SEFAZ: SMTP e-mail, boleto
 * transmission and PDF, the IBPT tax lookup and the CEP lookup. Each e-mail test starts its own
 * SMTP server process on a free loopback port and then reads the messages it stored as files. The
 * boleto, IBPT and CEP tests call responders on fixed local ports (8087, and 8088 for CEP).
 * Requests are XML strings for e-mail and IBPT and JSON for boletos, and every reply is read
 * through Ambiente.Json.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ElneRia.Tests
{
    /// <summary>
    /// E-mail against Debian's aiosmtpd (started here, storing into a temp maildir), boletos, IBPT
    /// and CEP against their stand-ins started by verificar.sh.
    /// </summary>
    public class ServicosWebTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so each test gets its own
        /// folder.
        /// </summary>
        readonly string pasta = Ambiente.Pasta();

        /// <summary>
        /// Every parameter has a working default, so each validation case blanks just one field.
        /// destinatario holds two addresses separated by a semicolon. The message body is escaped
        /// markup, so it reaches Manager as the text "&lt;b&gt;Segue a nota&lt;/b&gt;".
        /// </summary>
        static string Email(int porta, string servidor = "127.0.0.1", string usuario = "loja@exemplo.com.br", string senha = "segredo", string destinatario = "cliente@exemplo.com.br;contador@exemplo.com.br", string anexos = "", bool html = true)
        {
            return $"<Email><requerAutenticacao>false</requerAutenticacao><conteudoFormatoHtml>{html.ToString().ToLower()}</conteudoFormatoHtml><segundosTimeout>10</segundosTimeout><porta>{porta}</porta><servidor>{servidor}</servidor><usuario>{usuario}</usuario><senha>{senha}</senha>"
                + $"<remetenteNome>Loja Exemplo</remetenteNome><cc>gerente@exemplo.com.br</cc><assunto>Nota fiscal 105</assunto><mensagem>&lt;b&gt;Segue a nota&lt;/b&gt;</mensagem><destinatario>{destinatario}</destinatario><arquivosAnexos>{anexos}</arquivosAnexos></Email>";
        }

        /// <summary>
        /// Port 0 makes the system pick an unused port. The listener is stopped at once, so the
        /// port is free for aiosmtpd or, in the incomplete-configuration test, has nothing
        /// listening on it.
        /// </summary>
        static int PortaLivre()
        {
            var ouvinte = new TcpListener(System.Net.IPAddress.Loopback, 0);
            ouvinte.Start();
            var porta = ((System.Net.IPEndPoint)ouvinte.LocalEndpoint).Port;
            ouvinte.Stop();
            return porta;
        }

        [Fact]
        public void EnviarEmailComAnexos()
        {
            var porta = PortaLivre();
            var caixa = Path.Combine(pasta, "caixa");
            // The Mailbox handler stores each received message as a file under caixa/new, which is
            // read further down. UseShellExecute is false, so python3 is started directly.
            using (var smtp = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"-m aiosmtpd -n -l 127.0.0.1:{porta} -c aiosmtpd.handlers.Mailbox {caixa}") { UseShellExecute = false }))
            {
                try
                {
                    var manager = new Manager();
                    // Polls at most 50 times with 100 ms pauses, about five seconds, until the
                    // freshly started server accepts a connection. The loop ends as soon as valido
                    // is no longer 0.
                    for (int i = 0; i < 50 && (int)Ambiente.Json(manager.ValidarComunicaoEmail(Email(porta)))["valido"] == 0; i++)
                        Thread.Sleep(100);
                    File.WriteAllText(Path.Combine(pasta, "nota.xml"), "<nfeProc/>");
                    File.WriteAllText(Path.Combine(pasta, "danfe.pdf"), "%PDF-1.4");
                    // Each attachment is a string element holding a full path.
                    var anexos = $"<string>{Path.Combine(pasta, "nota.xml")}</string><string>{Path.Combine(pasta, "danfe.pdf")}</string>";

                    var resposta = Ambiente.Json(manager.EnviarEmail(Email(porta, anexos: anexos)));
                    Assert.True(1 == (int)resposta["valido"], (string)resposta["mensagem"]);
                    // Every attachment is closed after sending, not only the last one.
                    new FileStream(Path.Combine(pasta, "nota.xml"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
                    // The second message has no attachments and plain text. The mailbox therefore
                    // holds exactly two files, told apart by whether they mention nota.xml. Single
                    // throws if that split is not one and one.
                    Assert.Equal(1, (int)Ambiente.Json(manager.EnviarEmail(Email(porta, html: false)))["valido"]);

                    var mensagens = Directory.GetFiles(Path.Combine(caixa, "new")).Select(File.ReadAllText).ToList();
                    var comAnexos = mensagens.Single(m => m.Contains("nota.xml"));
                    // The first recipient must appear on the To: line itself. The second only
                    // needs to appear somewhere in the message.
                    Assert.Contains("cliente@exemplo.com.br", comAnexos.Split('\n').First(l => l.StartsWith("To:")));
                    Assert.Contains("contador@exemplo.com.br", comAnexos);
                    Assert.Contains("Cc: gerente@exemplo.com.br", comAnexos);
                    Assert.Contains("text/html", comAnexos);
                    Assert.Contains("danfe.pdf", comAnexos);
                    Assert.Contains("text/plain", mensagens.Single(m => !m.Contains("nota.xml")));
                }
                finally
                {
                    // The server is killed in finally, so a failing assertion does not leave it
                    // running. The using block then disposes the Process object.
                    smtp.Kill();
                }
            }
        }

        [Fact]
        public void ConfiguracaoDoEmailIncompleta()
        {
            var manager = new Manager();
            // Each call blanks one field, and the expected message names it. A password of one
            // space still counts as missing, and port 0 counts as not configured.
            Assert.Equal("Servidor SMTP não configurado.", (string)Ambiente.Json(manager.ValidarComunicaoEmail(Email(25, servidor: "")))["mensagem"]);
            Assert.Equal("O e-mail do remetente não configurado.", (string)Ambiente.Json(manager.ValidarComunicaoEmail(Email(25, usuario: "")))["mensagem"]);
            Assert.Equal("Senha do e-mail do remetente não configurada.", (string)Ambiente.Json(manager.ValidarComunicaoEmail(Email(25, senha: " ")))["mensagem"]);
            Assert.Equal("Porta SMTP não configurada.", (string)Ambiente.Json(manager.ValidarComunicaoEmail(Email(0)))["mensagem"]);
            // The recipient is checked only by EnviarEmail, not by ValidarComunicaoEmail.
            Assert.Equal("O e-mail do destinatário não configurado.", (string)Ambiente.Json(manager.EnviarEmail(Email(25, destinatario: "")))["mensagem"]);
            // Nothing listens on a port freed by PortaLivre, so sending fails with valido 0 and
            // some message. Its text is not fixed.
            var fechada = Ambiente.Json(manager.EnviarEmail(Email(PortaLivre())));
            Assert.Equal(0, (int)fechada["valido"]);
            Assert.NotEmpty((string)fechada["mensagem"]);
        }

        /// <summary>
        /// Builds a one-document boleto request for the responder on 8087. The PDF path is named
        /// after the identificador, so each run writes its own file. senha lets a test send a wrong
        /// password.
        /// </summary>
        static string Remessa(string identificador, string senha = "segredo")
        {
            return new JObject
            {
                ["empresaChaveAcesso"] = "EMPRESA1",
                ["nomeArquivoPDF"] = Path.Combine(Path.GetTempPath(), $"boleto_{identificador}.pdf"),
                ["dadosConexao"] = new JObject { ["url"] = "http://127.0.0.1:8087", ["usuario"] = "elneria", ["senha"] = senha },
                ["dados"] = new JArray(new JObject
                {
                    ["sistemaCriacao"] = "PDV", ["identificador"] = identificador, ["pkExterna"] = "77", ["numero"] = "105/1",
                    ["dataEmissao"] = "2026-12-14", ["dataVencimento"] = "2027-01-10", ["quantidadeParcelas"] = 1, ["numeroParcela"] = 1, ["valor"] = 125.00m,
                    ["pagador"] = new JObject { ["pessoaTipo"] = "F", ["cpfCnpj"] = "12345678909", ["nomeRazaoSocial"] = "CLIENTE DESTINATARIO",
                        ["endereco"] = new JObject { ["cep"] = "01001000", ["logradouro"] = "Praça da Sé", ["numero"] = "1", ["bairro"] = "Sé", ["cidade"] = "São Paulo", ["uf"] = "SP" } }
                })
            }.ToString();
        }

        [Fact]
        public void TransmitirBoletosEGerarPdf()
        {
            var manager = new Manager();
            // The "N" format gives 32 hex digits without hyphens, a fresh identificador each run.
            var identificador = Guid.NewGuid().ToString("N");
            var documento = Ambiente.Json(manager.TransmitirBoletos(Remessa(identificador)))["documentos"][0];
            Assert.Equal(1, (int)documento["codigo"]);
            Assert.Equal(identificador, (string)documento["identificadorRegistro"]);
            Assert.NotEmpty((string)documento["dados"]["nossoNumeroFormatado"]);

            // The request is rebuilt only to read the same PDF path it contains.
            var remessa = JObject.Parse(Remessa(identificador));
            // The old file is deleted, so the checks below can only pass on a file written by this
            // GerarPDFBoletos call.
            File.Delete((string)remessa["nomeArquivoPDF"]);
            Assert.Equal(1, (int)Ambiente.Json(manager.GerarPDFBoletos(Remessa(identificador)))["valido"]);
            Assert.StartsWith("%PDF", File.ReadAllText((string)remessa["nomeArquivoPDF"]));
            // The PDF must contain the nosso número returned by the transmission, which ties the
            // two calls together through the identificador.
            Assert.Contains((string)documento["dados"]["nossoNumeroFormatado"], File.ReadAllText((string)remessa["nomeArquivoPDF"]));
        }

        [Fact]
        public void BoletoDesconhecidoESenhaErrada()
        {
            var manager = new Manager();
            // A wrong password is reported per document in detalhamento when transmitting, but in
            // mensagem when generating the PDF.
            Assert.Equal("Usuário ou senha inválidos", (string)Ambiente.Json(manager.TransmitirBoletos(Remessa("x", "errada")))["documentos"][0]["detalhamento"]);
            Assert.Equal("Boleto desconhecido não encontrado", (string)Ambiente.Json(manager.GerarPDFBoletos(Remessa("desconhecido")))["mensagem"]);
            // With both a wrong password and an unknown boleto, the authentication message is the
            // one returned.
            Assert.Equal("Usuário ou senha inválidos", (string)Ambiente.Json(manager.GerarPDFBoletos(Remessa("desconhecido", "errada")))["mensagem"]);
        }

        static string Produto(string codigo)
        {
            return $"<ProdutoIBPT><cnpj>11222333000181</cnpj><codigo>{codigo}</codigo><descricao>CERVEJA</descricao><ex>0</ex><tipoServico>false</tipoServico><token>TOKEN</token><uf>SP</uf><unidadeMedida>UN</unidadeMedida></ProdutoIBPT>";
        }

        [Fact]
        public void ConsultarProdutoIBPT()
        {
            var manager = new Manager();
            var resposta = Ambiente.Json(manager.ConsultarProdutoIBPT(Produto("22030000")));
            Assert.True(1 == (int)resposta["valido"], (string)resposta["mensagem"]);
            // valor is itself a JSON string and is parsed a second time.
            var produto = JObject.Parse((string)resposta["valor"]);
            Assert.Equal(13.45m, (decimal)produto["nacional"]);
            Assert.Equal(18.00m, (decimal)produto["estadual"]);
            Assert.Equal("Produto não encontrado!", (string)Ambiente.Json(manager.ConsultarProdutoIBPT(Produto("99999999")))["mensagem"]);
        }

        [Fact]
        public void ObterLocalizacao()
        {
            var manager = new Manager();
            const string url = "http://127.0.0.1:8088/api/cep/v1/";
            var localizacao = JObject.Parse((string)Ambiente.Json(manager.ObterLocalizacao(url, "01001000"))["valor"]);
            Assert.Equal("Praça da Sé", (string)localizacao["logradouro"]);
            Assert.Equal("3550308", (string)localizacao["municipioCodigoIbge"]);
            Assert.Equal("SP", (string)localizacao["uf"]);
            Assert.Equal("CEP não encontrado!", (string)Ambiente.Json(manager.ObterLocalizacao(url, "99999999"))["mensagem"]);
            // A URL of one space counts as not given, and so does an empty CEP. Each gets its own
            // message.
            Assert.Equal("URL não informada!", (string)Ambiente.Json(manager.ObterLocalizacao(" ", "01001000"))["mensagem"]);
            Assert.Equal("CEP não informado!", (string)Ambiente.Json(manager.ObterLocalizacao(url, ""))["mensagem"]);
        }
    }
}
