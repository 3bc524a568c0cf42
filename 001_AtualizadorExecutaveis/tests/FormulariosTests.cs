/*
 * Checks each dialog on its own, plus the rules of Modulos. FrmModulos must return the toggles the
 * user set, and FrmInstallUtil must refuse bad files before accepting a good one. The log save
 * button on FrmPrincipal must write the expected file. Caixas.Responder runs the action that opens
 * a dialog, lets the callback work on it, and returns the messages shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AtualizadorExecutaveis.Formularios;
using AtualizadorExecutaveis.Objetos;
using MetroFramework.Controls;
using Xunit;

namespace AtualizadorExecutaveis.Tests
{
    public class FormulariosTests
    {
        [Fact]
        public void ModulosDevolveOsModulosEscolhidos()
        {
            Modulos modulos = null;
            // Configurar waits until Concluir, so the assignment runs after the callback has
            // changed the toggles.
            Caixas.Responder(() => modulos = new FrmModulos().Configurar(), form =>
            {
                Caixas.Campo<MetroToggle>(form, "chkOdav").Checked = false;
                Caixas.Campo<MetroToggle>(form, "chkConfiguradorNfe").Checked = true;
                Caixas.Campo<MetroButton>(form, "btnConcluir").PerformClick();
            });

            // Untouched toggles keep their starting value, which is on here.
            Assert.True(modulos.opaf && modulos.opv && modulos.nfe && modulos.wsopaf && modulos.configuradorNfe);
            Assert.False(modulos.odav);
        }

        [Fact]
        public void RegrasDosModulos()
        {
            var nenhum = new Modulos(false);
            // Even an all-off Modulos keeps configuradorNfe on, and that alone counts as an active
            // module.
            Assert.True(nenhum.configuradorNfe);
            Assert.True(nenhum.ValidarModuloAtivo());
            Assert.False(nenhum.AtualizarIntegradorWeb());
            nenhum.configuradorNfe = false;
            Assert.False(nenhum.ValidarModuloAtivo());
            nenhum.opv = true;
            // IntegradorWeb depends on OPv: it is off while OPv is off and on as soon as OPv is
            // set.
            Assert.True(nenhum.AtualizarIntegradorWeb());
        }

        [Fact]
        public void InstallUtilConfereOArquivoEscolhido()
        {
            var pasta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var outro = Path.Combine(pasta, "Outro.exe");
            var installUtil = Path.Combine(pasta, "InstallUtil.exe");
            File.WriteAllText(outro, "");
            File.WriteAllText(installUtil, "");
            string escolhido = null;

            var mensagens = Caixas.Responder(() => escolhido = new FrmInstallUtil().Configurar("inicial"), form =>
            {
                var campo = Caixas.Campo<MetroTextBox>(form, "txbArquivo");
                var concluir = Caixas.Campo<MetroButton>(form, "btnConcluir");
                // A missing file and then a wrong name each produce one error and leave the dialog
                // open. Restaurar then brings back the original inicial value.
                campo.Text = Path.Combine(pasta, "naoexiste.exe");
                concluir.PerformClick();
                campo.Text = outro;
                concluir.PerformClick();
                Caixas.Campo<MetroButton>(form, "btnRestaurar").PerformClick();
                Assert.Equal("inicial", campo.Text);
                campo.Text = installUtil;
                concluir.PerformClick();
            });

            // Only the two rejections produce messages; the accepted file closes the dialog with
            // no message.
            Assert.Equal(new[] { "Arquivo não encontrado", "Arquivo selecionado não é o arquivo InstallUtil.exe" }, mensagens);
            // Configurar returns the text box value because Concluir succeeded.
            Assert.Equal(installUtil, escolhido);
        }

        [Fact]
        public void SalvarLogGravaArquivoAoLadoDoExecutavel()
        {
            // Existing logs are recorded so the new file can be found by difference.
            var antes = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*_ATUALIZADOR_EXECUTAVEIS.LOG");
            using (var frm = new FrmPrincipal())
            {
                frm.Show();
                Caixas.Campo<MetroTextBox>(frm, "txbLog").AppendText("linha do log");
                var mensagens = Caixas.Responder(() => Caixas.Campo<MetroButton>(frm, "btnSalvarLog").PerformClick());

                var arquivo = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*_ATUALIZADOR_EXECUTAVEIS.LOG").Except(antes).Single();
                // The name starts with an eight-digit group and a six-digit group, each followed
                // by an underscore.
                Assert.Matches(@"^\d{8}_\d{6}_ATUALIZADOR_EXECUTAVEIS\.LOG$", Path.GetFileName(arquivo));
                Assert.Equal("linha do log", File.ReadAllText(arquivo).Trim());
                Assert.EndsWith($"{Path.GetFileName(arquivo)} salvo com sucesso!", Assert.Single(mensagens));
                File.Delete(arquivo);
            }
        }
    }
}
