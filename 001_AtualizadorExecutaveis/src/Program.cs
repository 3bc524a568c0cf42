using AtualizadorExecutaveis.Formularios;
using System;
using System.Windows.Forms;

namespace AtualizadorExecutaveis
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the main form on this STA thread; the process ends when that form closes.
            Application.Run(new FrmPrincipal());
        }
    }
}
