/*
 * Shows a modal dialog for choosing the InstallUtil.exe path and hands the chosen path back to the
 * caller. Configurar fills both the text box and arquivoInstallUtil with the caller's path, then
 * waits in ShowDialog until the form closes. FormClosing cancels every close unless concluido is
 * set. Only Concluir sets it, and only after checking that the file exists and that its name ends
 * with InstallUtil.exe. Restaurar and the file picker only change the text box.
 */
using AtualizadorExecutaveis.Utils;
using System;
using System.IO;
using System.Windows.Forms;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace AtualizadorExecutaveis.Formularios
{
    public class FrmInstallUtil : MetroForm
    {
        /// <summary>
        /// Set only by a Concluir click that passed both checks; FormClosing refuses to close the
        /// form while it is false.
        /// </summary>
        bool concluido;
        /// <summary>
        /// The path given to Configurar, kept so Restaurar can put it back after the user browsed
        /// elsewhere.
        /// </summary>
        string arquivoInstallUtil;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FlowLayoutPanel flpRodapeAcoes;
        private MetroFramework.Controls.MetroButton btnConcluir;
        private MetroFramework.Controls.MetroButton btnRestaurar;
        private MetroFramework.Controls.MetroPanel metroPanel1;
        private System.Windows.Forms.OpenFileDialog ofdArquivo;
        private System.Windows.Forms.Button btnArquivo;
        private MetroFramework.Controls.MetroTextBox txbArquivo;

        public FrmInstallUtil()
        {
            InitializeComponent();
        }

        public string Configurar(string arquivoInstall)
        {
            concluido = false;
            arquivoInstallUtil = arquivoInstall;
            txbArquivo.Text = arquivoInstallUtil;
            ShowDialog();

            // Without a successful Concluir the caller gets back the same path it passed in, not
            // the text box value.
            if (!concluido)
            {
                return arquivoInstall;
            }

            return Funcoes.GetTexto(txbArquivo);
        }

        private void btnArquivo_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == ofdArquivo.ShowDialog())
            {
                txbArquivo.Text = ofdArquivo.FileName;
            }
        }

        private void btnRestaurar_Click(object sender, EventArgs e)
        {
            txbArquivo.Text = arquivoInstallUtil;
        }

        private void btnConcluir_Click(object sender, EventArgs e)
        {
            if (!File.Exists(Funcoes.GetTexto(txbArquivo)))
            {
                Mensagens.ExibirMensagem(this, "Arquivo não encontrado", MessageBoxIcon.Error, 150);
                return;
            }

            // The comparison is case-sensitive, so a path ending in installutil.exe is refused.
            if (!Funcoes.GetTexto(txbArquivo).EndsWith("InstallUtil.exe"))
            {
                Mensagens.ExibirMensagem(this, "Arquivo selecionado não é o arquivo InstallUtil.exe", MessageBoxIcon.Error, 150);
                return;
            }

            concluido = true;
            Close();
        }

        private void FrmInstallUtil_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!concluido)
            {
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInstallUtil));
            this.flpRodapeAcoes = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConcluir = new MetroFramework.Controls.MetroButton();
            this.btnRestaurar = new MetroFramework.Controls.MetroButton();
            this.metroPanel1 = new MetroFramework.Controls.MetroPanel();
            this.btnArquivo = new System.Windows.Forms.Button();
            this.txbArquivo = new MetroFramework.Controls.MetroTextBox();
            this.ofdArquivo = new System.Windows.Forms.OpenFileDialog();
            this.flpRodapeAcoes.SuspendLayout();
            this.metroPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpRodapeAcoes
            // 
            this.flpRodapeAcoes.Controls.Add(this.btnConcluir);
            this.flpRodapeAcoes.Controls.Add(this.btnRestaurar);
            this.flpRodapeAcoes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpRodapeAcoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpRodapeAcoes.Location = new System.Drawing.Point(0, 56);
            this.flpRodapeAcoes.Name = "flpRodapeAcoes";
            this.flpRodapeAcoes.Size = new System.Drawing.Size(523, 35);
            this.flpRodapeAcoes.TabIndex = 49;
            // 
            // btnConcluir
            // 
            this.btnConcluir.Location = new System.Drawing.Point(420, 3);
            this.btnConcluir.Name = "btnConcluir";
            this.btnConcluir.Size = new System.Drawing.Size(100, 30);
            this.btnConcluir.TabIndex = 2;
            this.btnConcluir.Text = "Concluir";
            this.btnConcluir.UseSelectable = true;
            this.btnConcluir.Click += new System.EventHandler(this.btnConcluir_Click);
            // 
            // btnRestaurar
            // 
            this.btnRestaurar.Location = new System.Drawing.Point(314, 3);
            this.btnRestaurar.Name = "btnRestaurar";
            this.btnRestaurar.Size = new System.Drawing.Size(100, 30);
            this.btnRestaurar.TabIndex = 1;
            this.btnRestaurar.Text = "Restaurar";
            this.btnRestaurar.UseSelectable = true;
            this.btnRestaurar.Click += new System.EventHandler(this.btnRestaurar_Click);
            // 
            // metroPanel1
            // 
            this.metroPanel1.Controls.Add(this.btnArquivo);
            this.metroPanel1.Controls.Add(this.txbArquivo);
            this.metroPanel1.Controls.Add(this.flpRodapeAcoes);
            this.metroPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.metroPanel1.HorizontalScrollbarBarColor = true;
            this.metroPanel1.HorizontalScrollbarHighlightOnWheel = false;
            this.metroPanel1.HorizontalScrollbarSize = 10;
            this.metroPanel1.Location = new System.Drawing.Point(20, 60);
            this.metroPanel1.Name = "metroPanel1";
            this.metroPanel1.Size = new System.Drawing.Size(523, 91);
            this.metroPanel1.TabIndex = 1;
            this.metroPanel1.VerticalScrollbarBarColor = true;
            this.metroPanel1.VerticalScrollbarHighlightOnWheel = false;
            this.metroPanel1.VerticalScrollbarSize = 10;
            // 
            // btnArquivo
            // 
            this.btnArquivo.Image = global::AtualizadorExecutaveis.Properties.Resources.icone;
            this.btnArquivo.Location = new System.Drawing.Point(496, 21);
            this.btnArquivo.Name = "btnArquivo";
            this.btnArquivo.Size = new System.Drawing.Size(24, 24);
            this.btnArquivo.TabIndex = 114;
            this.btnArquivo.UseVisualStyleBackColor = true;
            this.btnArquivo.Click += new System.EventHandler(this.btnArquivo_Click);
            // 
            // txbArquivo
            // 
            this.txbArquivo.CustomButton.Image = null;
            this.txbArquivo.CustomButton.Location = new System.Drawing.Point(466, 1);
            this.txbArquivo.CustomButton.Name = "";
            this.txbArquivo.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbArquivo.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbArquivo.CustomButton.TabIndex = 1;
            this.txbArquivo.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbArquivo.CustomButton.UseSelectable = true;
            this.txbArquivo.CustomButton.Visible = false;
            this.txbArquivo.Enabled = false;
            this.txbArquivo.Lines = new string[] {
        "C:\\Windows\\Microsoft.NET\\Framework\\v4.0.30319\\InstallUtil.exe"};
            this.txbArquivo.Location = new System.Drawing.Point(3, 21);
            this.txbArquivo.MaxLength = 200;
            this.txbArquivo.Name = "txbArquivo";
            this.txbArquivo.PasswordChar = '\0';
            this.txbArquivo.ReadOnly = true;
            this.txbArquivo.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbArquivo.SelectedText = "";
            this.txbArquivo.SelectionLength = 0;
            this.txbArquivo.SelectionStart = 0;
            this.txbArquivo.Size = new System.Drawing.Size(488, 23);
            this.txbArquivo.TabIndex = 112;
            this.txbArquivo.TabStop = false;
            this.txbArquivo.Text = "C:\\Windows\\Microsoft.NET\\Framework\\v4.0.30319\\InstallUtil.exe";
            this.txbArquivo.UseSelectable = true;
            this.txbArquivo.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txbArquivo.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // ofdArquivo
            // 
            this.ofdArquivo.DefaultExt = "exe";
            this.ofdArquivo.FileName = "InstallUtil*.exe";
            this.ofdArquivo.Filter = "Exe Files (.exe)|*.exe|All Files (*.*)|*.*";
            this.ofdArquivo.InitialDirectory = "C:\\Windows\\Microsoft.NET\\Framework\\v4.0.30319";
            this.ofdArquivo.Title = "Localizar arquivo InstallUtil.exe";
            // 
            // FrmInstallUtil
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(563, 171);
            this.ControlBox = false;
            this.Controls.Add(this.metroPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmInstallUtil";
            this.Resizable = false;
            this.Style = MetroFramework.MetroColorStyle.Lime;
            this.Text = "Definir InstallUtil.exe";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmInstallUtil_FormClosing);
            this.flpRodapeAcoes.ResumeLayout(false);
            this.metroPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
