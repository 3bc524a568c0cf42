// Stand-in for MetroFramework (the Metro look for Windows Forms), which the NuGet registry does not
// serve here: only the members the updater uses, over plain System.Windows.Forms controls.
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework
{
    public enum MetroColorStyle { Default, Blue, Lime }

    public enum MetroThemeStyle { Default, Light, Dark }

    public static class MetroMessageBox
    {
        /// <summary>
        /// alinharCentro is ignored and a standard Windows Forms MessageBox is shown, unlike
        /// MetroFramework, which draws its own styled message box.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string mensagem, string titulo, MessageBoxButtons botoes, MessageBoxIcon icone, bool alinharCentro)
        {
            return MessageBox.Show(owner, mensagem, titulo, botoes, icone);
        }

        /// <summary>
        /// altura and alinharCentro are both ignored here as well.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string mensagem, string titulo, MessageBoxButtons botoes, MessageBoxIcon icone, int altura, bool alinharCentro)
        {
            return MessageBox.Show(owner, mensagem, titulo, botoes, icone);
        }
    }
}

namespace MetroFramework.Forms
{
    public enum MetroFormBorderStyle { None, FixedSingle }

    public class MetroForm : Form
    {
        public MetroForm()
        {
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// These border, resize and Style values are only stored, and nothing here paints with
        /// them, unlike MetroFramework, whose controls draw from them.
        /// </summary>
        public new MetroFormBorderStyle BorderStyle { get; set; }
        public bool Resizable { get; set; }
        public MetroColorStyle Style { get; set; }
    }
}

namespace MetroFramework.Controls
{
    public class MetroPanel : Panel
    {
        public MetroThemeStyle Theme { get; set; }
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }
    }

    public class MetroButton : Button
    {
        public bool UseSelectable { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
    }

    public class MetroToggle : CheckBox
    {
        public MetroToggle()
        {
            Appearance = Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
            CheckedChanged += (s, e) => Text = Checked ? "Sim" : "Não";
            Text = "Não";
        }

        public bool UseSelectable { get; set; }
        public MetroColorStyle Style { get; set; }
    }

    public class MetroTextBox : TextBox
    {
        public MetroButton CustomButton { get; } = new MetroButton();
        public bool UseSelectable { get; set; }
        public string WaterMark { get; set; }
        public Color WaterMarkColor { get; set; }
        public Font WaterMarkFont { get; set; }
    }
}
