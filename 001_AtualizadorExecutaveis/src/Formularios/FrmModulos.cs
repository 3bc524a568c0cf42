/*
 * Shows a modal dialog of on/off toggles, one per module, and returns a Modulos with the flags the
 * user chose. The six toggles are built in code by CriarModulo, which stacks a label and a toggle
 * per row inside metroPanel1. Configurar sets the toggles from new Modulos(true) and waits in
 * ShowDialog. That wait can only end through Concluir, because FormClosing cancels any other
 * close. Configurar then copies the toggle states back.
 */
using AtualizadorExecutaveis.Objetos;
using System;
using System.Windows.Forms;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace AtualizadorExecutaveis.Formularios
{
    public class FrmModulos : MetroForm
    {
        bool concluido;
        private System.Windows.Forms.FlowLayoutPanel flpRodapeAcoes;
        private MetroFramework.Controls.MetroButton btnConcluir;
        private MetroFramework.Controls.MetroPanel metroPanel1;
        private MetroFramework.Controls.MetroToggle chkOpaf;
        private MetroFramework.Controls.MetroToggle chkOdav;
        private MetroFramework.Controls.MetroToggle chkOpv;
        private MetroFramework.Controls.MetroToggle chkNfe;
        private MetroFramework.Controls.MetroToggle chkWsopaf;
        private MetroFramework.Controls.MetroToggle chkConfiguradorNfe;

        public FrmModulos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The toggles start as a new Modulos(true); the chosen flags are returned only after
        /// Concluir.
        /// </summary>
        public Modulos Configurar()
        {
            Modulos modulos = new Modulos(true);
            chkOpaf.Checked = modulos.opaf;
            chkOdav.Checked = modulos.odav;
            chkOpv.Checked = modulos.opv;
            chkNfe.Checked = modulos.nfe;
            chkWsopaf.Checked = modulos.wsopaf;
            chkConfiguradorNfe.Checked = modulos.configuradorNfe;
            concluido = false;
            ShowDialog();

            modulos.opaf = chkOpaf.Checked;
            modulos.odav = chkOdav.Checked;
            modulos.opv = chkOpv.Checked;
            modulos.nfe = chkNfe.Checked;
            modulos.wsopaf = chkWsopaf.Checked;
            modulos.configuradorNfe = chkConfiguradorNfe.Checked;
            // Disposes the form only after the toggle states were read, so each instance serves a
            // single Configurar call.
            Dispose();
            return modulos;
        }

        private void btnConcluir_Click(object sender, EventArgs e)
        {
            concluido = true;
            Close();
        }

        private void FrmModulos_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close that did not come from Concluir is cancelled here, so the dialog stays
            // open until the user confirms.
            if (!concluido)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Row linha sits 30 pixels below the previous one, with the toggle 2 pixels above its
        /// label. For linha 5 the label is at y 160 and the toggle at y 158.
        /// </summary>
        private MetroToggle CriarModulo(string nome, string descricao, int linha)
        {
            Label label = new Label();
            label.Location = new System.Drawing.Point(3, 10 + linha * 30);
            label.Size = new System.Drawing.Size(120, 20);
            label.Text = descricao;
            MetroToggle toggle = new MetroToggle();
            toggle.Location = new System.Drawing.Point(130, 8 + linha * 30);
            toggle.Name = nome;
            toggle.Size = new System.Drawing.Size(80, 22);
            toggle.Style = MetroFramework.MetroColorStyle.Blue;
            toggle.UseSelectable = true;
            this.metroPanel1.Controls.Add(label);
            this.metroPanel1.Controls.Add(toggle);
            return toggle;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmModulos));
            this.flpRodapeAcoes = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConcluir = new MetroFramework.Controls.MetroButton();
            this.metroPanel1 = new MetroFramework.Controls.MetroPanel();
            this.flpRodapeAcoes.SuspendLayout();
            this.metroPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpRodapeAcoes
            // 
            this.flpRodapeAcoes.Controls.Add(this.btnConcluir);
            this.flpRodapeAcoes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpRodapeAcoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpRodapeAcoes.Name = "flpRodapeAcoes";
            this.flpRodapeAcoes.Size = new System.Drawing.Size(260, 35);
            // 
            // btnConcluir
            // 
            this.btnConcluir.Name = "btnConcluir";
            this.btnConcluir.Size = new System.Drawing.Size(100, 30);
            this.btnConcluir.Text = "Concluir";
            this.btnConcluir.UseSelectable = true;
            this.btnConcluir.Click += new System.EventHandler(this.btnConcluir_Click);
            // 
            // metroPanel1
            // 
            this.metroPanel1.Controls.Add(this.flpRodapeAcoes);
            this.metroPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.metroPanel1.Name = "metroPanel1";
            this.chkOpaf = CriarModulo("chkOpaf", "OPaf", 0);
            this.chkOdav = CriarModulo("chkOdav", "ODav", 1);
            this.chkOpv = CriarModulo("chkOpv", "OPv", 2);
            this.chkNfe = CriarModulo("chkNfe", "NFE", 3);
            this.chkWsopaf = CriarModulo("chkWsopaf", "WSOPaf", 4);
            this.chkConfiguradorNfe = CriarModulo("chkConfiguradorNfe", "Configurador NFE", 5);
            // 
            // FrmModulos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.ControlBox = false;
            this.Controls.Add(this.metroPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmModulos";
            this.Resizable = false;
            this.Style = MetroFramework.MetroColorStyle.Lime;
            this.Text = "Módulos";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmModulos_FormClosing);
            this.flpRodapeAcoes.ResumeLayout(false);
            this.metroPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
