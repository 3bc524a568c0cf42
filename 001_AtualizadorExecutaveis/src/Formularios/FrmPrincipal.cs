/*
 * Lets the user pick which applications to update (the OPaf apps, the IDManager service and the
 * IDPrinter service), then runs the whole update from btnAtualizar_Click. The run checks that the
 * ARQUIVOS folder exists and validates the choices. It then ends running processes, stops and
 * deletes the chosen services, and hands each selected update to AtualizadorPaf or
 * AtualizadorServico in a fixed order. The modulos and arquivoInstallUtil fields are set by the
 * sub-dialogs and read only when an update runs. Failures travel as exceptions up to the click
 * handler, which logs them and shows them; txbLog collects every step.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using AtualizadorExecutaveis.Objetos;
using AtualizadorExecutaveis.Utils;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace AtualizadorExecutaveis.Formularios
{
    public class FrmPrincipal : MetroForm
    {
        private IContainer components;
        /// <summary>
        /// Module selection: it starts as new Modulos(true) and is replaced by FrmModulos.
        /// ValidarOpcoes checks it when OPaf is on, and AtualizarOPaf passes it to
        /// DadosAtualizacao.
        /// </summary>
        private Modulos modulos;
        private MetroPanel metroPanel1;
        private Button btnAtualizar;
        private MetroTextBox txbLog;
        private Label label15;
        private MetroToggle chkPrinter;
        private Label label14;
        private MetroToggle chkManager;
        private MetroButton btnModulos;
        private Label label13;
        private MetroToggle chkPaf;
        private Label label12;
        private Label label2;
        private MetroTextBox txbDiretorioPrinter;
        private Label label1;
        private MetroTextBox txbDiretorioManager;
        private Label label23;
        private MetroTextBox txbDiretorioPaf;
        private Button btnDiretorioPaf;
        private Button btnDiretorioPrinter;
        private Button btnDiretorioManager;
        private FolderBrowserDialog fbdDiretorio;
        /// <summary>
        /// Path to InstallUtil.exe, which can be changed through FrmInstallUtil. It must exist only
        /// when a service toggle is on, and it is passed to AtualizadorServico.
        /// </summary>
        private string arquivoInstallUtil;
        private MetroButton btnInstallUtil;
        private MetroButton btnSalvarLog;

        public FrmPrincipal()
        {
            InitializeComponent();
            modulos = new Modulos(true);
            arquivoInstallUtil = @"C:\Windows\Microsoft.NET\Framework\v4.0.30319\InstallUtil.exe";
            // If the "versao" key is absent, AppSettings returns null and the title ends in "- ".
            var versao = ConfigurationManager.AppSettings["versao"];
            Text = $"Atualizador executáveis - {versao}";
        }

        #region Utils

        /// <summary>
        /// Returns the condition itself, so true means a problem was found and shown. Callers
        /// negate it and chain the calls with &amp;&amp;.
        /// </summary>
        public bool ValidarExibicaoMensagem(bool condicaoExibicao, string mensagem,
            MessageBoxIcon icone = MessageBoxIcon.Error, int tamanhoJanela = 200)
        {
            if (condicaoExibicao)
                Mensagens.ExibirMensagem(this, mensagem, icone, tamanhoJanela);
            return condicaoExibicao;
        }

        /// <summary>
        /// Same contract as ValidarExibicaoMensagem, with campo also handed to
        /// Mensagens.ExibirMensagemComFoco.
        /// </summary>
        public bool ValidarExibicaoMensagemComFoco(bool condicaoExibicao, string mensagem, MetroTextBox campo,
            MessageBoxIcon icone = MessageBoxIcon.Error, int tamanhoJanela = 200)
        {
            if (condicaoExibicao)
                Mensagens.ExibirMensagemComFoco(this, mensagem, campo, icone, tamanhoJanela);
            return condicaoExibicao;
        }

        bool ValidarOpcoes()
        {
            // Because && short-circuits, the checks stop at the first failure and only one message
            // appears. The order is: some app selected, then modules if OPaf is on, then
            // InstallUtil if a service is on, then the directories.
            return !ValidarExibicaoMensagem(!PossuiOpcaoMarcada(),
                       Mensagens.MSG_NENHUM_APP_SELECIONADO) &&
                   !ValidarExibicaoMensagem(chkPaf.Checked && !modulos.ValidarModuloAtivo(),
                       Mensagens.MSG_NENHUM_MODULO_SELECIONADO) &&
                   !ValidarExibicaoMensagem(PossuiServicoMarcado() && !File.Exists(arquivoInstallUtil),
                       Mensagens.MSG_ARQUIVO_INSTALL_UTIL_NAO_ENCONTRADO) && ValidarDiretorios();
        }

        bool PossuiOpcaoMarcada()
        {
            return chkPaf.Checked || PossuiServicoMarcado();
        }

        bool PossuiServicoMarcado()
        {
            return chkManager.Checked || chkPrinter.Checked;
        }

        bool ValidarDiretorios()
        {
            // A directory is checked only when its toggle is on. The checks run in the order OPaf,
            // IDManager, IDPrinter and stop at the first failure.
            return ValidarDiretorioValido(chkPaf.Checked, txbDiretorioPaf, "OPaf") &&
                   ValidarDiretorioValido(chkManager.Checked, txbDiretorioManager, "IDManager") &&
                   ValidarDiretorioValido(chkPrinter.Checked, txbDiretorioPrinter, "IDPrinter");
        }

        bool ValidarDiretorioValido(bool diretorioObrigatorio, MetroTextBox campo, string nomeAplicacao)
        {
            if (!diretorioObrigatorio)
                return true;

            // The path must be filled, must end with the application name, and must exist.
            // EndsWith is case-sensitive here: "C:\OPaf\IDManager" passes for IDManager, while
            // "C:\OPaf\" (trailing backslash) or "c:\opaf" fails for OPaf.
            return !ValidarExibicaoMensagem(!Funcoes.ValidarPreenchimento(campo),
                       Mensagens.MSG_DIRETORIO_NAO_INFORMADO) &&
                   !ValidarExibicaoMensagem(!Funcoes.GetTexto(campo).EndsWith(nomeAplicacao),
                       $"Diretório informado deve terminar como o nome da aplicação {nomeAplicacao}") &&
                   !ValidarExibicaoMensagem(!Directory.Exists(Funcoes.GetTexto(campo)),
                       Mensagens.MSG_DIRETORIO_NAO_ENCONTRADO);
        }

        /// <summary>
        /// The designer makes these text boxes disabled and read-only, so the path changes through
        /// this dialog. Cancelling keeps the current value.
        /// </summary>
        void AtualizarDiretorioAplicacao(MetroTextBox campo, string nomeAplicacao)
        {
            fbdDiretorio.Description = $"Selecione o diretório de instalação do {nomeAplicacao}.";
            fbdDiretorio.RootFolder = Environment.SpecialFolder.MyComputer;

            if (DialogResult.OK == fbdDiretorio.ShowDialog())
            {
                campo.Text = fbdDiretorio.SelectedPath;
            }
        }

        /// <summary>
        /// Returns true to mean "stop the update". Any exception, whether the user refused to end a
        /// process or a service removal failed, becomes true, so btnAtualizar_Click returns before
        /// anything is copied. The listed processes are checked whatever toggles are on, but
        /// services are removed only for the checked ones.
        /// </summary>
        bool InterromperAtualizacaoAppsEmExecucao()
        {
            try
            {
                ValidarProcessoFinalizado("Configurador");
                ValidarProcessoFinalizado("IntegradorID");
                ValidarProcessoFinalizado("NFE");
                ValidarProcessoFinalizado("ODav");
                ValidarProcessoFinalizado("OGestao");
                ValidarProcessoFinalizado("OPv");
                ValidarProcessoFinalizado("OPaf");
                ValidarProcessoFinalizado("IDManager");
                ValidarProcessoFinalizado("javaw");

                if (chkManager.Checked)
                    RemoverServicoWindows(true);
                if (chkPrinter.Checked)
                    RemoverServicoWindows(false);

                return false;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Process names have no ".exe", as GetProcessesByName expects. The user is asked once per
        /// name, using the first instance's name, and a refusal throws. Then every instance is
        /// killed. When pedirConfirmacaoFinalizarProcesso is false, the kill happens without
        /// asking.
        /// </summary>
        void ValidarProcessoFinalizado(string nomeProcesso, bool pedirConfirmacaoFinalizarProcesso = true)
        {
            var processos = Process.GetProcessesByName(nomeProcesso);
            if (processos.Length == 0)
                return;

            if (pedirConfirmacaoFinalizarProcesso && !Mensagens.RealizarConfirmacao(this,
                    $"O {processos[0].ProcessName} encontra-se em execução. Deseja finalizar o processo para prosseguir?"))
            {
                throw new Exception(
                    $"Atualização será interrompida até que o processo {processos[0].ProcessName} seja finalizado!");
            }

            foreach (var p in processos)
            {
                AtualizarLog($"Processo {p.ProcessName} sendo finalizado");
                p.Kill();
                // Kill does not wait for the process to end, so WaitForExit makes sure the process
                // is gone before the next name or the file copy.
                p.WaitForExit();
            }
        }

        void RemoverServicoWindows(bool manager)
        {
            try
            {
                // The IDManager service is stopped by service name, while its fallback kill
                // targets the process IDSolucaoFiscal.
                PararServico(manager ? "IDManager" : "IDPrinter");
                //Caso tenha falha ao finalizar via net stop 
                ValidarProcessoFinalizado(manager ? "IDSolucaoFiscal" : "IDPrinter", false);
            }
            catch (Exception ex)
            {
                // Logged before rethrowing, because InterromperAtualizacaoAppsEmExecucao discards
                // the exception and returns only true.
                var falhaServico = $"Falha ao parar e remover serviços do windows. {ex.GetDetalhamentoException()}";
                AtualizarLog(falhaServico);
                throw new Exception(falhaServico);
            }
        }

        void PararServico(string nomeServico)
        {
            // net stop runs before sc delete, so the service is stopped before it is removed.
            // AtualizarServico later calls PublicarServicoWindows and IniciarServicoWindows.
            var p = Funcoes.CriarProcessoCmd();
            p.Start();

            p.StandardInput.WriteLine($"cd {Environment.SystemDirectory}");
            p.StandardInput.WriteLine($"net stop {nomeServico}");
            p.StandardInput.WriteLine($"sc delete {nomeServico}");
            // cmd ends when its input closes; waiting for it keeps the copy from racing the stop.
            p.StandardInput.Close();
            p.WaitForExit();

            p.Close();
        }

        void AtualizarLog(string mensagem)
        {
            // Each entry gets a day-first, 24-hour timestamp and a trailing newline, so
            // txbLog.Lines yields one entry per message. The same txbLog is handed to the updaters
            // through DadosAtualizacao.
            txbLog.AppendText($"{DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss")} - {mensagem}{Environment.NewLine}");
        }

        void SalvarLog(bool exibirMensagem)
        {
            // ObterDiretorioLocal is concatenated with no separator, as it is for ARQUIVOS. The
            // name has one-second resolution, and WriteAllLines overwrites, so two saves in the
            // same second write to one file.
            var arquivo =
                $"{Funcoes.ObterDiretorioLocal()}{DateTime.Now.ToString("yyyyMMdd_HHmmss")}_ATUALIZADOR_EXECUTAVEIS.LOG";
            try
            {
                File.WriteAllLines(arquivo, txbLog.Lines);
                if (exibirMensagem)
                    Mensagens.ExibirMensagem(this, $"Arquivo {arquivo} salvo com sucesso!",
                        MessageBoxIcon.Information, 150);
            }
            catch (Exception ex)
            {
                // With exibirMensagem false, as after a successful update, a save failure is
                // silently ignored.
                if (exibirMensagem)
                    Mensagens.ExibirMensagem(this, $"Falha ao salvar arquivo de log. {ex.GetDetalhamentoException()}",
                        MessageBoxIcon.Error, 150);
            }
        }

        #endregion Utils

        #region Eventos

        private void btnDiretorioPaf_Click(object sender, EventArgs e)
        {
            AtualizarDiretorioAplicacao(txbDiretorioPaf, "OPaf");
        }

        private void btnDiretorioManager_Click(object sender, EventArgs e)
        {
            AtualizarDiretorioAplicacao(txbDiretorioManager, "IDManager");
        }

        private void btnDiretorioPrinter_Click(object sender, EventArgs e)
        {
            AtualizarDiretorioAplicacao(txbDiretorioPrinter, "IDPrinter");
        }

        private void btnModulos_Click(object sender, EventArgs e)
        {
            // The dialog's result replaces the selection that ValidarOpcoes and AtualizarOPaf
            // read.
            modulos = new FrmModulos().Configurar();
        }

        private void btnInstallUtil_Click(object sender, EventArgs e)
        {
            // The current path is passed in, and the dialog's return value becomes the new path.
            arquivoInstallUtil = new FrmInstallUtil().Configurar(arquivoInstallUtil);
        }

        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first, so the saved log holds only this run.
                txbLog.Clear();
                AtualizarLog("Iniciar atualização");
                if (!new DirectoryInfo($"{Funcoes.ObterDiretorioLocal()}ARQUIVOS").Exists)
                    throw new Exception($"O diretório {Funcoes.ObterDiretorioLocal()}ARQUIVOS não foi encontrado!");

                // ValidarOpcoes runs first, so no process is killed and no service is removed when
                // the choices are invalid.
                if (!ValidarOpcoes() || InterromperAtualizacaoAppsEmExecucao())
                    return;

                if (chkPaf.Checked)
                {
                    AtualizarLog("Iniciar atualização dos apps do Paf");
                    AtualizarOPaf();
                }

                if (chkManager.Checked)
                {
                    AtualizarLog("Iniciar atualização do Manager");
                    AtualizarServico(true);
                }

                if (chkPrinter.Checked)
                {
                    AtualizarLog("Iniciar atualização do Printer");
                    AtualizarServico(false);
                }

                // Both lines are written before ARQUIVOS is deleted. If the deletion throws, the
                // success line is followed by the failure line.
                AtualizarLog("Excluir arquivos de atualização");
                AtualizarLog("Atualização concluída com sucesso");
                Funcoes.ExcluirDiretorio($"{Funcoes.ObterDiretorioLocal()}ARQUIVOS");
                SalvarLog(false);
                Mensagens.ExibirMensagem(this, "Atualização concluída com sucesso", MessageBoxIcon.Information, 150);
            }
            catch (Exception ex)
            {
                // This path does not call SalvarLog, so a failed run is kept only if the user
                // presses Salvar Log.
                var falhaAtualizacao = $"Falha durante atualização!{ex.GetDetalhamentoException()}";
                AtualizarLog(falhaAtualizacao);
                Mensagens.ExibirMensagem(this, falhaAtualizacao, MessageBoxIcon.Error, 150);
            }
        }

        void AtualizarOPaf()
        {
            new AtualizadorPaf(new DadosAtualizacao(txbLog, Funcoes.GetTexto(txbDiretorioPaf), modulos))
                .RealizarAtualizacao();
        }

        void AtualizarServico(bool manager)
        {
            var diretorio = Funcoes.GetTexto(manager ? txbDiretorioManager : txbDiretorioPrinter);
            // The steps must run in order: copy files, publish the service, then start it. The
            // service was stopped and deleted earlier, in InterromperAtualizacaoAppsEmExecucao.
            var atualizador = new AtualizadorServico(new DadosAtualizacao(txbLog, diretorio, manager, arquivoInstallUtil));
            atualizador.RealizarAtualizacao();
            atualizador.PublicarServicoWindows();
            atualizador.IniciarServicoWindows();
        }

        private void btnConcluir_Click(object sender, EventArgs e)
        {
            // Disposing the form destroys its window, which closes it.
            Dispose();
        }

        private void btnSalvarLog_Click(object sender, EventArgs e)
        {
            SalvarLog(true);
        }

        private void FrmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #endregion Eventos

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The defaults turn all three toggles on. The default paths C:\OPaf, C:\OPaf\IDManager and
        /// C:\OPaf\IDPrinter already pass the name-ending check in ValidarDiretorioValido.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrincipal));
            metroPanel1 = new MetroPanel();
            btnSalvarLog = new MetroButton();
            btnInstallUtil = new MetroButton();
            btnDiretorioPrinter = new Button();
            btnDiretorioManager = new Button();
            btnDiretorioPaf = new Button();
            label2 = new Label();
            txbDiretorioPrinter = new MetroTextBox();
            label1 = new Label();
            txbDiretorioManager = new MetroTextBox();
            label23 = new Label();
            txbDiretorioPaf = new MetroTextBox();
            label15 = new Label();
            chkPrinter = new MetroToggle();
            label14 = new Label();
            chkManager = new MetroToggle();
            btnModulos = new MetroButton();
            label13 = new Label();
            chkPaf = new MetroToggle();
            label12 = new Label();
            btnAtualizar = new Button();
            txbLog = new MetroTextBox();
            fbdDiretorio = new FolderBrowserDialog();
            metroPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // metroPanel1
            // 
            metroPanel1.Controls.Add(btnSalvarLog);
            metroPanel1.Controls.Add(btnInstallUtil);
            metroPanel1.Controls.Add(btnDiretorioPrinter);
            metroPanel1.Controls.Add(btnDiretorioManager);
            metroPanel1.Controls.Add(btnDiretorioPaf);
            metroPanel1.Controls.Add(label2);
            metroPanel1.Controls.Add(txbDiretorioPrinter);
            metroPanel1.Controls.Add(label1);
            metroPanel1.Controls.Add(txbDiretorioManager);
            metroPanel1.Controls.Add(label23);
            metroPanel1.Controls.Add(txbDiretorioPaf);
            metroPanel1.Controls.Add(label15);
            metroPanel1.Controls.Add(chkPrinter);
            metroPanel1.Controls.Add(label14);
            metroPanel1.Controls.Add(chkManager);
            metroPanel1.Controls.Add(btnModulos);
            metroPanel1.Controls.Add(label13);
            metroPanel1.Controls.Add(chkPaf);
            metroPanel1.Controls.Add(label12);
            metroPanel1.Controls.Add(btnAtualizar);
            metroPanel1.Controls.Add(txbLog);
            metroPanel1.Dock = DockStyle.Fill;
            metroPanel1.HorizontalScrollbarBarColor = true;
            metroPanel1.HorizontalScrollbarHighlightOnWheel = false;
            metroPanel1.HorizontalScrollbarSize = 10;
            metroPanel1.Location = new System.Drawing.Point(20, 60);
            metroPanel1.Name = "metroPanel1";
            metroPanel1.Size = new System.Drawing.Size(758, 453);
            metroPanel1.TabIndex = 0;
            metroPanel1.Theme = MetroFramework.MetroThemeStyle.Light;
            metroPanel1.VerticalScrollbarBarColor = true;
            metroPanel1.VerticalScrollbarHighlightOnWheel = false;
            metroPanel1.VerticalScrollbarSize = 10;
            // 
            // btnSalvarLog
            // 
            btnSalvarLog.Location = new System.Drawing.Point(651, 131);
            btnSalvarLog.Name = "btnSalvarLog";
            btnSalvarLog.Size = new System.Drawing.Size(96, 30);
            btnSalvarLog.TabIndex = 119;
            btnSalvarLog.Text = "Salvar Log";
            btnSalvarLog.UseSelectable = true;
            btnSalvarLog.Click += btnSalvarLog_Click;
            // 
            // btnInstallUtil
            // 
            btnInstallUtil.Location = new System.Drawing.Point(651, 72);
            btnInstallUtil.Name = "btnInstallUtil";
            btnInstallUtil.Size = new System.Drawing.Size(96, 53);
            btnInstallUtil.TabIndex = 117;
            btnInstallUtil.Text = "InstallUtil.exe";
            btnInstallUtil.UseSelectable = true;
            btnInstallUtil.Click += btnInstallUtil_Click;
            // 
            // btnDiretorioPrinter
            // 
            btnDiretorioPrinter.Image = Properties.Resources.icone;
            btnDiretorioPrinter.Location = new System.Drawing.Point(618, 102);
            btnDiretorioPrinter.Name = "btnDiretorioPrinter";
            btnDiretorioPrinter.Size = new System.Drawing.Size(24, 23);
            btnDiretorioPrinter.TabIndex = 113;
            btnDiretorioPrinter.UseVisualStyleBackColor = true;
            btnDiretorioPrinter.Click += btnDiretorioPrinter_Click;
            // 
            // btnDiretorioManager
            // 
            btnDiretorioManager.Image = Properties.Resources.icone;
            btnDiretorioManager.Location = new System.Drawing.Point(618, 72);
            btnDiretorioManager.Name = "btnDiretorioManager";
            btnDiretorioManager.Size = new System.Drawing.Size(24, 24);
            btnDiretorioManager.TabIndex = 112;
            btnDiretorioManager.UseVisualStyleBackColor = true;
            btnDiretorioManager.Click += btnDiretorioManager_Click;
            // 
            // btnDiretorioPaf
            // 
            btnDiretorioPaf.Image = Properties.Resources.icone;
            btnDiretorioPaf.Location = new System.Drawing.Point(618, 42);
            btnDiretorioPaf.Name = "btnDiretorioPaf";
            btnDiretorioPaf.Size = new System.Drawing.Size(24, 24);
            btnDiretorioPaf.TabIndex = 111;
            btnDiretorioPaf.UseVisualStyleBackColor = true;
            btnDiretorioPaf.Click += btnDiretorioPaf_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label2.ForeColor = System.Drawing.SystemColors.ControlText;
            label2.Location = new System.Drawing.Point(255, 105);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(69, 20);
            label2.TabIndex = 110;
            label2.Text = "Diretório";
            // 
            // txbDiretorioPrinter
            // 
            // 
            // 
            // 
            txbDiretorioPrinter.CustomButton.Image = null;
            txbDiretorioPrinter.CustomButton.Location = new System.Drawing.Point(263, 1);
            txbDiretorioPrinter.CustomButton.Name = "";
            txbDiretorioPrinter.CustomButton.Size = new System.Drawing.Size(21, 21);
            txbDiretorioPrinter.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            txbDiretorioPrinter.CustomButton.TabIndex = 1;
            txbDiretorioPrinter.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            txbDiretorioPrinter.CustomButton.UseSelectable = true;
            txbDiretorioPrinter.CustomButton.Visible = false;
            txbDiretorioPrinter.Enabled = false;
            txbDiretorioPrinter.Lines = new[] { @"C:\OPaf\IDPrinter" };
            txbDiretorioPrinter.Location = new System.Drawing.Point(330, 102);
            txbDiretorioPrinter.MaxLength = 200;
            txbDiretorioPrinter.Name = "txbDiretorioPrinter";
            txbDiretorioPrinter.PasswordChar = '\0';
            txbDiretorioPrinter.ReadOnly = true;
            txbDiretorioPrinter.ScrollBars = ScrollBars.None;
            txbDiretorioPrinter.SelectedText = "";
            txbDiretorioPrinter.SelectionLength = 0;
            txbDiretorioPrinter.SelectionStart = 0;
            txbDiretorioPrinter.Size = new System.Drawing.Size(285, 23);
            txbDiretorioPrinter.TabIndex = 109;
            txbDiretorioPrinter.TabStop = false;
            txbDiretorioPrinter.Text = @"C:\OPaf\IDPrinter";
            txbDiretorioPrinter.UseSelectable = true;
            txbDiretorioPrinter.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            txbDiretorioPrinter.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label1.ForeColor = System.Drawing.SystemColors.ControlText;
            label1.Location = new System.Drawing.Point(255, 76);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(69, 20);
            label1.TabIndex = 107;
            label1.Text = "Diretório";
            // 
            // txbDiretorioManager
            // 
            // 
            // 
            // 
            txbDiretorioManager.CustomButton.Image = null;
            txbDiretorioManager.CustomButton.Location = new System.Drawing.Point(263, 1);
            txbDiretorioManager.CustomButton.Name = "";
            txbDiretorioManager.CustomButton.Size = new System.Drawing.Size(21, 21);
            txbDiretorioManager.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            txbDiretorioManager.CustomButton.TabIndex = 1;
            txbDiretorioManager.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            txbDiretorioManager.CustomButton.UseSelectable = true;
            txbDiretorioManager.CustomButton.Visible = false;
            txbDiretorioManager.Enabled = false;
            txbDiretorioManager.Lines = new[] { @"C:\OPaf\IDManager" };
            txbDiretorioManager.Location = new System.Drawing.Point(330, 72);
            txbDiretorioManager.MaxLength = 200;
            txbDiretorioManager.Name = "txbDiretorioManager";
            txbDiretorioManager.PasswordChar = '\0';
            txbDiretorioManager.ReadOnly = true;
            txbDiretorioManager.ScrollBars = ScrollBars.None;
            txbDiretorioManager.SelectedText = "";
            txbDiretorioManager.SelectionLength = 0;
            txbDiretorioManager.SelectionStart = 0;
            txbDiretorioManager.Size = new System.Drawing.Size(285, 23);
            txbDiretorioManager.TabIndex = 106;
            txbDiretorioManager.TabStop = false;
            txbDiretorioManager.Text = @"C:\OPaf\IDManager";
            txbDiretorioManager.UseSelectable = true;
            txbDiretorioManager.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            txbDiretorioManager.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.BackColor = System.Drawing.Color.Transparent;
            label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label23.ForeColor = System.Drawing.SystemColors.ControlText;
            label23.Location = new System.Drawing.Point(255, 47);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(69, 20);
            label23.TabIndex = 104;
            label23.Text = "Diretório";
            // 
            // txbDiretorioPaf
            // 
            // 
            // 
            // 
            txbDiretorioPaf.CustomButton.Image = null;
            txbDiretorioPaf.CustomButton.Location = new System.Drawing.Point(263, 1);
            txbDiretorioPaf.CustomButton.Name = "";
            txbDiretorioPaf.CustomButton.Size = new System.Drawing.Size(21, 21);
            txbDiretorioPaf.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            txbDiretorioPaf.CustomButton.TabIndex = 1;
            txbDiretorioPaf.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            txbDiretorioPaf.CustomButton.UseSelectable = true;
            txbDiretorioPaf.CustomButton.Visible = false;
            txbDiretorioPaf.Enabled = false;
            txbDiretorioPaf.Lines = new[] { @"C:\OPaf" };
            txbDiretorioPaf.Location = new System.Drawing.Point(330, 42);
            txbDiretorioPaf.MaxLength = 200;
            txbDiretorioPaf.Name = "txbDiretorioPaf";
            txbDiretorioPaf.PasswordChar = '\0';
            txbDiretorioPaf.ReadOnly = true;
            txbDiretorioPaf.ScrollBars = ScrollBars.None;
            txbDiretorioPaf.SelectedText = "";
            txbDiretorioPaf.SelectionLength = 0;
            txbDiretorioPaf.SelectionStart = 0;
            txbDiretorioPaf.Size = new System.Drawing.Size(285, 23);
            txbDiretorioPaf.TabIndex = 103;
            txbDiretorioPaf.TabStop = false;
            txbDiretorioPaf.Text = @"C:\OPaf";
            txbDiretorioPaf.UseSelectable = true;
            txbDiretorioPaf.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            txbDiretorioPaf.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.BackColor = System.Drawing.Color.Transparent;
            label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label15.ForeColor = System.Drawing.SystemColors.ControlText;
            label15.Location = new System.Drawing.Point(98, 105);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(72, 20);
            label15.TabIndex = 101;
            label15.Text = "IDPrinter";
            // 
            // chkPrinter
            // 
            chkPrinter.AutoSize = true;
            chkPrinter.Checked = true;
            chkPrinter.CheckState = CheckState.Checked;
            chkPrinter.Location = new System.Drawing.Point(12, 106);
            chkPrinter.Name = "chkPrinter";
            chkPrinter.Size = new System.Drawing.Size(80, 17);
            chkPrinter.Style = MetroFramework.MetroColorStyle.Blue;
            chkPrinter.TabIndex = 100;
            chkPrinter.Text = "Sim";
            chkPrinter.UseSelectable = true;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.BackColor = System.Drawing.Color.Transparent;
            label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label14.ForeColor = System.Drawing.SystemColors.ControlText;
            label14.Location = new System.Drawing.Point(98, 76);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(89, 20);
            label14.TabIndex = 99;
            label14.Text = "IDManager";
            // 
            // chkManager
            // 
            chkManager.AutoSize = true;
            chkManager.Checked = true;
            chkManager.CheckState = CheckState.Checked;
            chkManager.Location = new System.Drawing.Point(12, 77);
            chkManager.Name = "chkManager";
            chkManager.Size = new System.Drawing.Size(80, 17);
            chkManager.Style = MetroFramework.MetroColorStyle.Blue;
            chkManager.TabIndex = 98;
            chkManager.Text = "Sim";
            chkManager.UseSelectable = true;
            // 
            // btnModulos
            // 
            btnModulos.Location = new System.Drawing.Point(651, 42);
            btnModulos.Name = "btnModulos";
            btnModulos.Size = new System.Drawing.Size(96, 24);
            btnModulos.TabIndex = 97;
            btnModulos.Text = "Módulos";
            btnModulos.UseSelectable = true;
            btnModulos.Click += btnModulos_Click;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.BackColor = System.Drawing.Color.Transparent;
            label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label13.ForeColor = System.Drawing.SystemColors.ControlText;
            label13.Location = new System.Drawing.Point(98, 47);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(49, 20);
            label13.TabIndex = 96;
            label13.Text = "OPaf ";
            // 
            // chkPaf
            // 
            chkPaf.AutoSize = true;
            chkPaf.Checked = true;
            chkPaf.CheckState = CheckState.Checked;
            chkPaf.Location = new System.Drawing.Point(12, 48);
            chkPaf.Name = "chkPaf";
            chkPaf.Size = new System.Drawing.Size(80, 17);
            chkPaf.Style = MetroFramework.MetroColorStyle.Blue;
            chkPaf.TabIndex = 95;
            chkPaf.Text = "Sim";
            chkPaf.UseSelectable = true;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.BackColor = System.Drawing.Color.Transparent;
            label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label12.ForeColor = System.Drawing.SystemColors.ControlText;
            label12.Location = new System.Drawing.Point(12, 9);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(342, 24);
            label12.TabIndex = 94;
            label12.Text = "Ative as aplicações que deseja atualizar";
            // 
            // btnAtualizar
            // 
            btnAtualizar.BackColor = System.Drawing.Color.DeepSkyBlue;
            btnAtualizar.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnAtualizar.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            btnAtualizar.Location = new System.Drawing.Point(618, 394);
            btnAtualizar.Name = "btnAtualizar";
            btnAtualizar.Size = new System.Drawing.Size(129, 47);
            btnAtualizar.TabIndex = 91;
            btnAtualizar.Text = "Atualizar";
            btnAtualizar.UseVisualStyleBackColor = false;
            btnAtualizar.Click += btnAtualizar_Click;
            // 
            // txbLog
            // 
            // 
            // 
            // 
            txbLog.CustomButton.Image = null;
            txbLog.CustomButton.Location = new System.Drawing.Point(515, 1);
            txbLog.CustomButton.Name = "";
            txbLog.CustomButton.Size = new System.Drawing.Size(219, 219);
            txbLog.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            txbLog.CustomButton.TabIndex = 1;
            txbLog.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            txbLog.CustomButton.UseSelectable = true;
            txbLog.CustomButton.Visible = false;
            txbLog.Lines = new string[0];
            txbLog.Location = new System.Drawing.Point(12, 167);
            txbLog.MaxLength = 32767;
            txbLog.Multiline = true;
            txbLog.Name = "txbLog";
            txbLog.PasswordChar = '\0';
            txbLog.ReadOnly = true;
            txbLog.ScrollBars = ScrollBars.None;
            txbLog.SelectedText = "";
            txbLog.SelectionLength = 0;
            txbLog.SelectionStart = 0;
            txbLog.Size = new System.Drawing.Size(735, 221);
            txbLog.TabIndex = 84;
            txbLog.UseSelectable = true;
            txbLog.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            txbLog.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // FrmPrincipal
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            ClientSize = new System.Drawing.Size(798, 533);
            Controls.Add(metroPanel1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmPrincipal";
            Resizable = false;
            Text = "Atualizador executáveis";
            FormClosing += FrmPrincipal_FormClosing;
            metroPanel1.ResumeLayout(false);
            metroPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
