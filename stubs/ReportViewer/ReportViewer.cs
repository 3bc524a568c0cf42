// Stand-in for Microsoft.Reporting.WinForms (the ReportViewer renderer), which the NuGet registry
// does not serve here. It reads the .rdlc named by ReportEmbeddedResource from the assembly that
// sets it, keeps the data sources and the parameters the report declares, and renders their
// values as text lines: Render("PDF") writes them into a plain PDF, and the control shows them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class LocalReport
    {
        private string relatorio;
        private Assembly assembly;
        private XDocument definicao;
        private readonly Dictionary<string, string> parametros = new Dictionary<string, string>();

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        public string ReportEmbeddedResource
        {
            get { return relatorio; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                relatorio = value;
                assembly = Assembly.GetCallingAssembly();
                definicao = null;
            }
        }

        private XDocument Definicao()
        {
            if (definicao == null)
            {
                using (var recurso = assembly?.GetManifestResourceStream(relatorio ?? string.Empty))
                {
                    if (recurso == null)
                        throw new InvalidOperationException($"The report definition for report '{relatorio}' has not been specified");
                    definicao = XDocument.Load(recurso);
                }
            }
            return definicao;
        }

        private IEnumerable<XElement> Elementos(string nome)
        {
            return Definicao().Descendants().Where(e => e.Name.LocalName == nome);
        }

        public void SetParameters(ReportParameter parametro)
        {
            if (!Elementos("ReportParameter").Any(p => (string)p.Attribute("Name") == parametro.Name))
                throw new ArgumentException($"An attempt was made to set a report parameter '{parametro.Name}' that is not defined in this report.");
            parametros[parametro.Name] = parametro.Value;
        }

        /// <summary>
        /// Parameters in the order the report declares them, then each dataset's rows with the fields
        /// the report declares.
        /// </summary>
        internal List<string> Linhas()
        {
            var linhas = new List<string>();
            foreach (var nome in Elementos("ReportParameter").Select(p => (string)p.Attribute("Name")))
            {
                string valor;
                parametros.TryGetValue(nome, out valor);
                // A value longer than 80 characters with no space is printed as its length only,
                // so a 200-character value shows as "[200 caracteres]". ReportViewer would render
                // the value itself through the report layout.
                linhas.AddRange($"{nome}: {(valor != null && valor.Length > 80 && !valor.Contains(" ") ? $"[{valor.Length} caracteres]" : valor)}".Split('\n'));
            }

            foreach (var conjunto in Elementos("DataSet"))
            {
                var nome = (string)conjunto.Attribute("Name");
                linhas.Add(string.Empty);
                linhas.Add($"[{nome}]");
                var fonte = DataSources.FirstOrDefault(d => d.Name == nome)?.Value;
                var campos = conjunto.Descendants().Where(e => e.Name.LocalName == "DataField").Select(e => e.Value).ToList();
                foreach (var linha in Registros(fonte))
                {
                    var propriedades = TypeDescriptor.GetProperties(linha);
                    linhas.Add(string.Join("  ", campos.Select(c => $"{c}={Convert.ToString(propriedades[c]?.GetValue(linha), CultureInfo.InvariantCulture)}")));
                }
            }
            return linhas;
        }

        private static IEnumerable Registros(object fonte)
        {
            if (fonte == null || fonte is Type)
                return new object[0];
            if (fonte is BindingSource)
                return ((BindingSource)fonte).DataSource == null || ((BindingSource)fonte).DataSource is Type ? new object[0] : (IEnumerable)((BindingSource)fonte).List;
            return fonte as IEnumerable ?? new[] { fonte };
        }

        public byte[] Render(string format)
        {
            // Only "PDF" is accepted, unlike ReportViewer, which renders other formats too. The
            // PDF holds only the text lines from Linhas, not the report's designed layout.
            if (format != "PDF")
                throw new NotSupportedException($"Formato {format} não suportado");
            return Pdf(Linhas());
        }

        /// <summary>
        /// A PDF with one Helvetica text line per report line, 70 lines a page.
        /// </summary>
        private static byte[] Pdf(List<string> linhas)
        {
            var latin = Encoding.GetEncoding("ISO-8859-1");
            var paginas = new List<List<string>>();
            // Lines are cut at 110 characters and pages hold 70 lines, so 150 short lines fill
            // pages of 70, 70 and 10.
            foreach (var linha in linhas.SelectMany(l => Quebrar(l, 110)))
            {
                if (paginas.Count == 0 || paginas.Last().Count == 70)
                    paginas.Add(new List<string>());
                paginas.Last().Add(linha);
            }

            var objetos = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                $"<< /Type /Pages /Kids [{string.Join(" ", paginas.Select((p, i) => $"{4 + 2 * i} 0 R"))}] /Count {paginas.Count} >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            foreach (var pagina in paginas)
            {
                var conteudo = new StringBuilder("BT /F1 9 Tf 11 TL 30 810 Td\n");
                foreach (var linha in pagina)
                    conteudo.Append('(').Append(linha.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
                conteudo.Append("ET");
                objetos.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {objetos.Count + 2} 0 R >>");
                objetos.Add($"<< /Length {latin.GetByteCount(conteudo.ToString())} >>\nstream\n{conteudo}\nendstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var posicoes = new List<int>();
            for (int i = 0; i < objetos.Count; i++)
            {
                posicoes.Add(latin.GetByteCount(pdf.ToString()));
                pdf.Append($"{i + 1} 0 obj\n{objetos[i]}\nendobj\n");
            }
            var xref = latin.GetByteCount(pdf.ToString());
            pdf.Append($"xref\n0 {objetos.Count + 1}\n0000000000 65535 f \n");
            foreach (var posicao in posicoes)
                pdf.Append($"{posicao:D10} 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objetos.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return latin.GetBytes(pdf.ToString());
        }

        private static IEnumerable<string> Quebrar(string linha, int tamanho)
        {
            for (int i = 0; i == 0 || i < linha.Length; i += tamanho)
                yield return linha.Length > i ? linha.Substring(i, Math.Min(tamanho, linha.Length - i)) : string.Empty;
        }
    }

    public class ReportViewer : UserControl
    {
        private readonly TextBox texto = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false };

        public ReportViewer()
        {
            Controls.Add(texto);
        }

        public LocalReport LocalReport { get; } = new LocalReport();

        public void RefreshReport()
        {
            // Fills the text box synchronously with the same lines Render uses, unlike
            // ReportViewer, which processes and draws the laid-out report in the background.
            texto.Lines = LocalReport.Linhas().ToArray();
        }
    }
}
