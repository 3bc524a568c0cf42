/*
 * Runs end-to-end update scenarios against the real forms and updaters. The update source is an
 * ARQUIVOS folder next to the test binaries, and the destination is a random folder in the temp
 * directory. Each test instance exports the path of a stubs.log inside its destination through
 * STUBS_LOG. The checks read the lines recorded there, which start with cmd: or InstallUtil:.
 * Clicar presses a FrmPrincipal button through Caixas.Responder and returns the message texts
 * collected, optionally working on the dialog that opens. Dispose removes ARQUIVOS so the next
 * test starts without a source folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AtualizadorExecutaveis.Formularios;
using AtualizadorExecutaveis.Objetos;
using AtualizadorExecutaveis.Utils;
using MetroFramework.Controls;
using Xunit;

namespace AtualizadorExecutaveis.Tests
{
    public class AtualizacaoTests : IDisposable
    {
        /// <summary>
        /// Files the PAF package ships at its root; CriarArquivosAtualizacao places them under
        /// ARQUIVOS/OPaf.
        /// </summary>
        static readonly string[] ArquivosPaf = { "OPath.exe", "Importacao.exe", "OPaf.exe", "Configurador.exe", "IntegradorID.exe", "IntegradorWeb.jar", "NFE.exe", "ODav.exe", "OGestao.exe", "OPv.exe", "WSOPaf.jar" };
        readonly string arquivos = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ARQUIVOS");
        /// <summary>
        /// A new random folder per test instance, so runs do not share installed files or stub
        /// logs.
        /// </summary>
        readonly string destino = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        readonly string logStubs;

        public AtualizacaoTests()
        {
            logStubs = Path.Combine(destino, "stubs.log");
            // Set per instance, so the command log that LogStubs reads belongs to this test's own
            // destination.
            Environment.SetEnvironmentVariable("STUBS_LOG", logStubs);
        }

        public void Dispose()
        {
            if (Directory.Exists(arquivos))
                Directory.Delete(arquivos, true);
        }

        void CriarArquivo(string caminho)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(caminho));
            // Each fake file holds its own name as content, which is enough to check that it
            // arrived after moves.
            File.WriteAllText(caminho, Path.GetFileName(caminho));
        }

        void CriarArquivosAtualizacao()
        {
            foreach (var arquivo in ArquivosPaf.Concat(new[] { "DLLs/ElneRia.dll", "ConfiguradorNFE/config.xml" }))
                CriarArquivo(Path.Combine(arquivos, "OPaf", arquivo));
            CriarArquivo(Path.Combine(arquivos, "Schema", "nfe_v4.00.xsd"));
            CriarArquivo(Path.Combine(arquivos, "IDManager", "IDSolucaoFiscal.exe"));
            CriarArquivo(Path.Combine(arquivos, "IDPrinter", "IDPrinter.exe"));
            // The destination module folders must exist beforehand; only the source side holds
            // files.
            foreach (var pasta in new[] { "Configurador", "Integrador", "IntegradorWeb", "NFE", "ODav", "OGestao", "OPv", "WSOPaf" })
                Directory.CreateDirectory(Path.Combine(destino, "OPaf", pasta));
            Directory.CreateDirectory(Path.Combine(destino, "IDManager"));
            Directory.CreateDirectory(Path.Combine(destino, "IDPrinter"));
        }

        string LogStubs(int linhas)
        {
            // Polls every 100 ms, at most 50 times (about 5 seconds), until the log has the wanted
            // number of lines. It then returns whatever the log holds, even if fewer lines
            // arrived.
            for (int i = 0; i < 50 && (!File.Exists(logStubs) || File.ReadAllLines(logStubs).Length < linhas); i++)
                Thread.Sleep(100);
            return File.ReadAllText(logStubs);
        }

        List<string> Clicar(FrmPrincipal frm, string botao, Action<System.Windows.Forms.Form> aoAbrir = null)
        {
            return Caixas.Responder(() => Caixas.Campo<System.Windows.Forms.Button>(frm, botao).PerformClick(), aoAbrir);
        }

        [Fact]
        public void AtualizarComTudoSelecionado()
        {
            CriarArquivosAtualizacao();
            // Points at the stub InstallUtil.exe five folders above the test output, whose calls
            // appear as InstallUtil: lines in the stubs log.
            var installUtil = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/bin/InstallUtil.exe"));
            // Existing logs are remembered so the one written by this run can be picked out by
            // difference.
            var logsAntes = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*_ATUALIZADOR_EXECUTAVEIS.LOG");
            using (var frm = new FrmPrincipal())
            {
                frm.Show();
                Caixas.Campo<MetroTextBox>(frm, "txbDiretorioPaf").Text = Path.Combine(destino, "OPaf");
                Caixas.Campo<MetroTextBox>(frm, "txbDiretorioManager").Text = Path.Combine(destino, "IDManager");
                Caixas.Campo<MetroTextBox>(frm, "txbDiretorioPrinter").Text = Path.Combine(destino, "IDPrinter");
                Clicar(frm, "btnModulos", form =>
                {
                    // Only the configurator toggle is changed; every other module keeps the value
                    // the dialog opens with.
                    Caixas.Campo<MetroToggle>(form, "chkConfiguradorNfe").Checked = true;
                    Caixas.Campo<MetroButton>(form, "btnConcluir").PerformClick();
                });
                Clicar(frm, "btnInstallUtil", form =>
                {
                    Caixas.Campo<MetroTextBox>(form, "txbArquivo").Text = installUtil;
                    Caixas.Campo<MetroButton>(form, "btnConcluir").PerformClick();
                });

                // The update must report exactly one message, the success text, and also write it
                // into the on-screen log.
                Assert.Equal(new[] { "Atualização concluída com sucesso" }, Clicar(frm, "btnAtualizar"));
                Assert.Contains("Atualização concluída com sucesso", Caixas.Campo<MetroTextBox>(frm, "txbLog").Text);
            }

            // Root files stay at the OPaf root while each executable lands in its own module
            // folder. config.xml goes to Configurador, and the schema goes under
            // NFE/Settings/Schema.
            foreach (var arquivo in new[] { "OPath.exe", "Importacao.exe", "OPaf.exe", "Configurador/Configurador.exe", "Integrador/IntegradorID.exe", "IntegradorWeb/IntegradorWeb.jar", "NFE/NFE.exe", "ODav/ODav.exe", "OGestao/OGestao.exe", "OPv/OPv.exe", "WSOPaf/WSOPaf.jar", "DLLs/ElneRia.dll", "Configurador/config.xml", "NFE/Settings/Schema/nfe_v4.00.xsd" })
                Assert.True(File.Exists(Path.Combine(destino, "OPaf", arquivo)), arquivo);
            Assert.True(File.Exists(Path.Combine(destino, "IDManager", "IDSolucaoFiscal.exe")));
            Assert.True(File.Exists(Path.Combine(destino, "IDManager", "Schema", "nfe_v4.00.xsd")));
            Assert.True(File.Exists(Path.Combine(destino, "IDPrinter", "IDPrinter.exe")));
            // A successful update consumes the ARQUIVOS source folder entirely.
            Assert.False(Directory.Exists(arquivos));
            // A successful run also saves a log file by itself; Single proves that exactly one new
            // log appeared.
            var logAutomatico = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*_ATUALIZADOR_EXECUTAVEIS.LOG").Except(logsAntes).Single();
            File.Delete(logAutomatico);

            // Waits for at least 20 recorded lines. The asserts only require each expected command
            // to appear somewhere in the text.
            var comandos = LogStubs(20);
            // Built with a literal backslash to match the exact path format in the recorded RegAsm
            // commands.
            var dll = $"{Path.Combine(destino, "OPaf")}\\DLLs\\ElneRia.dll";
            foreach (var esperado in new[] { "cmd: net stop IDManager", "cmd: sc delete IDManager", "cmd: net stop IDPrinter", "cmd: sc delete IDPrinter",
                $"cmd: RegAsm.exe \"{dll}\" -u /s", $"cmd: RegAsm.exe \"{dll}\" /codeBase /s",
                $"InstallUtil: {Path.Combine(destino, "IDManager")}\\IDSolucaoFiscal.exe", $"InstallUtil: {Path.Combine(destino, "IDPrinter")}\\IDPrinter.exe",
                "cmd: sc config IDManager start= auto", "cmd: net start IDManager", "cmd: sc config IDPrinter start= auto", "cmd: net start IDPrinter" })
                Assert.Contains(esperado, comandos);
            // The old IDManager service must be deleted before the first installation runs.
            Assert.True(comandos.IndexOf("cmd: sc delete IDManager") < comandos.IndexOf("InstallUtil: "), comandos);
        }

        [Fact]
        public void ModuloDesligadoDeixaSeuArquivo()
        {
            CriarArquivosAtualizacao();
            // Two modules are switched off, to check that their files stay in ARQUIVOS and that no
            // log line names them.
            var modulos = new Modulos(true) { odav = false, nfe = false };
            var log = new MetroTextBox();

            // Runs the PAF updater directly, with no form and a bare text box as the log.
            new AtualizadorPaf(new DadosAtualizacao(log, Path.Combine(destino, "OPaf"), modulos)).RealizarAtualizacao();

            Assert.True(File.Exists(Path.Combine(arquivos, "OPaf", "ODav.exe")));
            Assert.True(File.Exists(Path.Combine(arquivos, "OPaf", "NFE.exe")));
            // With NFE off, the schema step does not create the Settings folder either.
            Assert.False(Directory.Exists(Path.Combine(destino, "OPaf", "NFE", "Settings")));
            Assert.True(File.Exists(Path.Combine(destino, "OPaf", "OPv", "OPv.exe")));
            // IntegradorWeb still updates because OPv is on; RegrasDosModulos ties the two
            // together.
            Assert.True(File.Exists(Path.Combine(destino, "OPaf", "IntegradorWeb", "IntegradorWeb.jar")));
            Assert.Contains("Atualizando arquivo", log.Text);
            Assert.DoesNotContain("ODav.exe", log.Text);
        }

        [Fact]
        public void ValidacoesInterrompemAAtualizacao()
        {
            using (var frm = new FrmPrincipal())
            {
                frm.Show();
                var manager = Caixas.Campo<MetroTextBox>(frm, "txbDiretorioManager");
                // With no ARQUIVOS folder, validation fails first, before any toggle or path is
                // checked.
                Assert.Equal($"Falha durante atualização!O diretório {Funcoes.ObterDiretorioLocal()}ARQUIVOS não foi encontrado!", Clicar(frm, "btnAtualizar").Single());

                // Each later step supplies what the previous message asked for, so each assert
                // reaches the next rule in order.
                Directory.CreateDirectory(arquivos);
                Caixas.Campo<MetroToggle>(frm, "chkPaf").Checked = false;
                Caixas.Campo<MetroToggle>(frm, "chkManager").Checked = false;
                Caixas.Campo<MetroToggle>(frm, "chkPrinter").Checked = false;
                Assert.Equal(Mensagens.MSG_NENHUM_APP_SELECIONADO, Clicar(frm, "btnAtualizar").Single());

                Caixas.Campo<MetroToggle>(frm, "chkPaf").Checked = true;
                Clicar(frm, "btnModulos", form =>
                {
                    // Switches off every toggle in the panel, whatever its name, so no module
                    // remains on.
                    foreach (var toggle in form.Controls.Find("metroPanel1", true)[0].Controls.OfType<MetroToggle>())
                        toggle.Checked = false;
                    Caixas.Campo<MetroButton>(form, "btnConcluir").PerformClick();
                });
                Assert.Equal(Mensagens.MSG_NENHUM_MODULO_SELECIONADO, Clicar(frm, "btnAtualizar").Single());

                Caixas.Campo<MetroToggle>(frm, "chkPaf").Checked = false;
                Caixas.Campo<MetroToggle>(frm, "chkManager").Checked = true;
                // Enabling Manager without a chosen InstallUtil.exe is refused before any
                // directory is checked.
                Assert.Equal(Mensagens.MSG_ARQUIVO_INSTALL_UTIL_NAO_ENCONTRADO, Clicar(frm, "btnAtualizar").Single());

                var installUtil = Path.Combine(destino, "InstallUtil.exe");
                // An empty file passes the dialog, whose checks only look at existence and file
                // name.
                File.WriteAllText(installUtil, "");
                Clicar(frm, "btnInstallUtil", form =>
                {
                    Caixas.Campo<MetroTextBox>(form, "txbArquivo").Text = installUtil;
                    Caixas.Campo<MetroButton>(form, "btnConcluir").PerformClick();
                });
                manager.Text = " ";
                Assert.Equal(Mensagens.MSG_DIRETORIO_NAO_INFORMADO, Clicar(frm, "btnAtualizar").Single());
                manager.Text = Path.Combine(destino, "idmanager");
                // Case matters: idmanager does not satisfy the required ending.
                Assert.Equal("Diretório informado deve terminar como o nome da aplicação IDManager", Clicar(frm, "btnAtualizar").Single());
                manager.Text = Path.Combine(destino, "IDManager");
                Assert.Equal(Mensagens.MSG_DIRETORIO_NAO_ENCONTRADO, Clicar(frm, "btnAtualizar").Single());
                // No rejected attempt gets as far as running a command, so the stubs log must not
                // exist.
                Assert.False(File.Exists(logStubs));
            }
        }
    }
}
