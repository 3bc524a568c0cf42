using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AtualizadorExecutaveis.Tests
{
    /// <summary>
    /// Runs an action that opens modal windows and closes each message box it shows (Yes or OK),
    /// keeping its text; any other new window is handed to aoAbrir once. A window still open after
    /// 30 seconds is disposed, so a failing test ends instead of waiting forever.
    /// </summary>
    static class Caixas
    {
        public static List<string> Responder(Action acao, Action<Form> aoAbrir = null)
        {
            var mensagens = new List<string>();
            var vistas = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var iniciais = new HashSet<Form>(vistas);
            var limite = DateTime.Now.AddSeconds(30);
            var caixas = new Timer { Interval = 50 };
            caixas.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    var texto = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (texto != null && vistas.Add(form))
                    {
                        mensagens.Add((string)texto.GetValue(form));
                        form.DialogResult = form.Controls.OfType<Button>().Any(b => b.DialogResult == DialogResult.Yes) ? DialogResult.Yes : DialogResult.OK;
                    }
                }
            };
            var janelas = new Timer { Interval = 100 };
            janelas.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    if (DateTime.Now > limite && !iniciais.Contains(form))
                        form.Dispose();
                    else if (form.Visible && form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance) == null && vistas.Add(form))
                        aoAbrir?.Invoke(form);
            };
            caixas.Start();
            janelas.Start();
            try { acao(); }
            finally { caixas.Dispose(); janelas.Dispose(); }
            return mensagens;
        }

        public static T Campo<T>(Control form, string nome) where T : Control
        {
            return (T)form.Controls.Find(nome, true).Single();
        }
    }
}
