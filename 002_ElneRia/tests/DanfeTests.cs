/*
 * Prints DANFEs from the nfeProc samples through Manager.ImprimirDanfe and checks the text that
 * comes out. In PDF mode the file is read back with pdftotext and searched for labelled fields,
 * item lines and duplicate sections. In VISUALIZACAO mode the open FrmDanfe window is inspected.
 * Two tests build tax groups directly to check their XML serialization and the item's ICMS total.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ElneRia.Objetos.XmlNFe;
using Xunit;

namespace ElneRia.Tests
{
    public class DanfeTests
    {
        readonly string pasta = Ambiente.Pasta();

        /// <summary>
        /// ImprimirDanfe with acao PDF, as the host calls it; returns the PDF's text (pdftotext).
        /// </summary>
        string ImprimirPdf(string xml, string logo = null)
        {
            var pdf = Path.Combine(pasta, Path.GetRandomFileName() + ".pdf");
            // Success comes back as the two-character JSON empty string; a failure comes back as
            // JSON with valido 0.
            Assert.Equal("\"\"", new Manager().ImprimirDanfe(xml, logo, "PDF", pdf));
            // With "-", pdftotext writes to standard output. The output is read to the end before
            // WaitForExit so that a full pipe cannot block the child process.
            var processo = Process.Start(new ProcessStartInfo("pdftotext", $"\"{pdf}\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            var texto = processo.StandardOutput.ReadToEnd();
            processo.WaitForExit();
            return texto;
        }

        [Fact]
        public void ImprimirDanfeEmPdf()
        {
            var logo = Path.Combine(pasta, "logo.png");
            // A blank 8×8 bitmap counts as a logo, so "Logotipo: vazio" must not appear. A path to
            // a missing file prints it instead.
            new Bitmap(8, 8).Save(logo);
            var chave = Amostras.Chave(105);
            var texto = ImprimirPdf(Amostras.NfeProc(chave), logo);

            Assert.Contains("NumeroNota: 105", texto);
            Assert.Contains("SerieNota: 1", texto);
            Assert.Contains("ChaveNotaFormatada: " + ElneRia.Utils.Funcoes.FormatarChaveAutorizacao(chave).Trim(), texto);
            Assert.Contains("ProtocoloAutorizacao: 135260000000123", texto);
            // The sample's xMsg "Nota|de teste" must print with the "|" turned into "-".
            Assert.Contains("Mensagem: Nota-de teste", texto);
            Assert.Contains("FretePorConta: 1-DESTINATARIO", texto);
            Assert.Contains("PEDIDO 4321 - ENTREGAR NA PORTARIA", texto);
            Assert.DoesNotContain("Logotipo: vazio", texto);
            // Newlines are removed after "[Item]" so that one item's wrapped fields can match a
            // single regex with lazy gaps.
            var itens = texto.Substring(texto.IndexOf("[Item]")).Replace("\n", "");
            Assert.Matches(@"cProd=001 xProd=PRODUTO TRIBUTADO .*?CST=00 .*?vBC=100\.00 vICMS=18\.00 pICMS=18\.00 vFCP=2\.00 .*?vIPI=5\.00 pIPI=5\.00", itens);
            // The ICMSSN102 item shows its CSOSN 102 as its CST, with vICMS 0.00.
            Assert.Matches(@"cProd=002 xProd=PRODUTO SIMPLES .*?CST=102 .*?vICMS=0\.00 ", itens);
            Assert.Contains("Logotipo: vazio", ImprimirPdf(Amostras.NfeProc(chave), Path.Combine(pasta, "naoexiste.png")));
        }

        [Fact]
        public void DuplicatasAlemDeDozeVaoParaDuplicata2()
        {
            var texto = ImprimirPdf(Amostras.NfeProc(Amostras.Chave(106), duplicatas: 15));
            var secoes = Regex.Split(texto, @"\[Duplicata2\]");
            // With 15 duplicates, the first 12 fall between [Duplicata] and [Duplicata2] and the
            // other 3 come after it. With exactly 12 the second section still exists but is empty.
            Assert.Equal(12, Regex.Matches(secoes[0].Substring(secoes[0].IndexOf("[Duplicata]")), "nDup=").Count);
            Assert.Equal(3, Regex.Matches(secoes[1], "nDup=").Count);

            texto = ImprimirPdf(Amostras.NfeProc(Amostras.Chave(107), duplicatas: 12));
            Assert.Equal(0, Regex.Matches(Regex.Split(texto, @"\[Duplicata2\]")[1], "nDup=").Count);
        }

        [Theory]
        [InlineData(0, "0-EMITENTE")]
        [InlineData(2, "2-TERCEIRO")]
        [InlineData(3, "3-PROPRIO REMETENTE")]
        [InlineData(9, "9-SEM FRETE")]
        public void RotuloDoFrete(int modFrete, string rotulo)
        {
            Assert.Contains($"FretePorConta: {rotulo}", ImprimirPdf(Amostras.NfeProc(Amostras.Chave(108), modFrete: modFrete)));
        }

        [Fact]
        public void NotaSemInformacoesAdicionaisNemParcelasEFalhaAoGravar()
        {
            // Removes infAdic and uses no duplicates, and the note must still print.
            var xml = Regex.Replace(Amostras.NfeProc(Amostras.Chave(110), duplicatas: 0), "<infAdic>.*?</infAdic>", "");
            Assert.Contains("NumeroNota: 110", ImprimirPdf(xml));
            // A target folder that does not exist makes the write fail, which returns valido 0.
            Assert.Equal(0, (int)Ambiente.Json(new Manager().ImprimirDanfe(xml, null, "PDF", Path.Combine(pasta, "naoexiste", "danfe.pdf")))["valido"]);
        }

        [Fact]
        public void GruposOutrosDePisECofinsPorPercentual()
        {
            var cofins = new GrupoCofinsOutros { CST = "99" };
            cofins.AdicionarBaseCalculo(100m);
            cofins.AdicionarAliquotaPercentual(7.6m);
            var pis = new GrupoPisOutros { CST = "99" };
            pis.AdicionarBaseCalculo(100m);
            pis.AdicionarAliquotaPercentual(1.65m);
            // The decimals are written without trailing zeros: 100m as 100 and 7.6m as 7.6.
            Assert.Contains("<vBC>100</vBC><pCOFINS>7.6</pCOFINS>", ElneRia.Utils.FuncoesXml.ClasseParaXmlString(new ImpostoCofins(cofins)));
            Assert.Contains("<vBC>100</vBC><pPIS>1.65</pPIS>", ElneRia.Utils.FuncoesXml.ClasseParaXmlString(new ImpostoPis(pis)));
        }

        [Fact]
        public void VisualizacaoAbreAJanela()
        {
            Assert.Equal("\"\"", new Manager().ImprimirDanfe(Amostras.NfeProc(Amostras.Chave(109)), null, "VISUALIZACAO", null));
            // Single throws if more than one FrmDanfe is open, so the window is closed at the end.
            var janela = Application.OpenForms.OfType<ElneRia.Formulario.FrmDanfe>().Single();
            Assert.True(janela.Visible);
            Assert.Contains("NumeroNota: 109", janela.Controls[0].Controls[0].Text);
            janela.Close();
        }

        [Fact]
        public void GrupoDeIcmsDoItem()
        {
            var tributos = new TributosProduto();
            // With no ICMS group, the total is null.
            Assert.Null(tributos.ObterTotalIcms());

            tributos.tributos.Add(new ImpostoIcms(new GrupoIcmsCst00 { CST = "00", vBC = 10m, vICMS = 1.8m, pICMS = 18m }));
            tributos.tributos.Add(new ImpostoIcms(new GrupoIcmsCst60 { CST = "60", vBCFCPSTRet = 50m, pFCPSTRet = 2m, vFCPSTRet = 1m }));
            // With CST00 then CST60, the total carries the CST60 group: CST 60, vBC 0 rather than
            // the first item's 10, and its retained FCP ST values.
            var total = tributos.ObterTotalIcms();
            Assert.Equal("60", total.CST);
            Assert.Equal(0m, total.vBC);
            Assert.Equal(1m, total.vFCPSTRet);
            Assert.Equal(50m, total.vBCFCPSTRet);

            // A CSOSN group added last is reported through CST as 900, with its own vICMS of 2.4.
            tributos.tributos.Add(new ImpostoIcms(new GrupoIcmsCst900 { CSOSN = "900", vBC = 20m, vICMS = 2.4m, pICMS = 12m }));
            Assert.Equal(2.4m, tributos.ObterTotalIcms().vICMS);
            Assert.Equal("900", tributos.ObterTotalIcms().CST);
        }
    }
}
