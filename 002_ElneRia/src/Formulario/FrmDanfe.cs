/*
 * Builds the printable report for an authorized NF-e return and either shows it in a report viewer
 * or saves it straight to a PDF file. The constructor calls InitializeComponent first, because
 * that creates the viewer and the binding sources tied to the report's named data sources. It then
 * fills those sources from the invoice and sets the report parameters. Any failure is appended to
 * a log file by GravarLog and rethrown to the caller.
 */
using ElneRia.Objetos.XmlNFe;
using ElneRia.Utils;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ElneRia.Formulario
{
    public class FrmDanfe : Form
    {
        /// <summary>
        /// Owns every binding source created in InitializeComponent, so Dispose frees them through
        /// this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Microsoft.Reporting.WinForms.ReportViewer rltDanfe;
        private System.Windows.Forms.BindingSource identificacaoBindingSource;
        private System.Windows.Forms.BindingSource EmitenteBindingSource;
        private System.Windows.Forms.BindingSource EnderecoEmitenteBindingSource;
        private System.Windows.Forms.BindingSource EnderecoBindingSource;
        private System.Windows.Forms.BindingSource DestinatarioBindingSource;
        private System.Windows.Forms.BindingSource GrupoTotaisIcmsBindingSource;
        private System.Windows.Forms.BindingSource ProdutoBindingSource;
        private System.Windows.Forms.BindingSource GrupoIcmsTotalProdutoBindingSource;
        private System.Windows.Forms.BindingSource TransportadoraBindingSource;
        private System.Windows.Forms.BindingSource TransporteBindingSource;
        private System.Windows.Forms.BindingSource volumeBindingSource;
        private System.Windows.Forms.BindingSource VeiculoTransporteBindingSource;
        /// <summary>
        /// Holds at most the first 12 installments; Duplicata2BindingSource gets the rest.
        /// </summary>
        private System.Windows.Forms.BindingSource DuplicataBindingSource;
        private System.Windows.Forms.BindingSource Duplicata2BindingSource;

        /// <summary>
        /// If acao is exactly "VISUALIZACAO", the form is left open for display. Any other value
        /// renders a PDF to caminhoPDF and closes the form. caminhoLogo may be blank or point to a
        /// missing file.
        /// </summary>
        public FrmDanfe(RetornoNfeProc retornoNFe, string caminhoLogo, string acao, string caminhoPDF)
        {
            try
            {
                // Must run before anything below, since every binding source and the viewer are
                // still null until it does.
                InitializeComponent();

                // A null access key is replaced by an empty string before the 280x33 barcode image
                // is made. The image is passed to the report as Base64 text.
                string imagemCodigoBarras = Funcoes.ConvertImageToBase64(Funcoes.GerarImagemCodigoBarras(280, 33, retornoNFe.protocoloRetorno.infProt.chNFe ?? string.Empty));

                List<Produto> produtos = new List<Produto>();
                
                string freteConta = ObterTipoFrete(retornoNFe.NFe.infNFe.transp.modFrete);

                // The report's Item source is a flat list of products, so each item's ICMS and FCP
                // figures from ObterTotalIcms are copied onto its prod object. This changes the
                // caller's invoice objects in place.
                foreach (DetalhamentoProduto det in retornoNFe.NFe.infNFe.det)
                {
                    GrupoIcmsTotalProduto icmsTotalProdutos = det.imposto.ObterTotalIcms();

                    det.prod.vBC = icmsTotalProdutos.vBC;
                    det.prod.vICMS = icmsTotalProdutos.vICMS;
                    det.prod.pICMS = icmsTotalProdutos.pICMS;
                    det.prod.CST = icmsTotalProdutos.CST;
                    det.prod.vFCP = icmsTotalProdutos.vFCP;

                    det.prod.pFCP = icmsTotalProdutos.pFCP;
                    det.prod.pFCPST = icmsTotalProdutos.pFCPST;
                    det.prod.vBCFCP = icmsTotalProdutos.vBCFCP;
                    det.prod.vFCPST = icmsTotalProdutos.vFCPST;
                    det.prod.vBCFCPST = icmsTotalProdutos.vBCFCPST;

                    det.prod.pFCPSTRet = icmsTotalProdutos.pFCPSTRet;
                    det.prod.vBCFCPSTRet = icmsTotalProdutos.vBCFCPSTRet;
                    det.prod.vFCPSTRet = icmsTotalProdutos.vFCPSTRet;


                    // The exact-type test skips subclasses of TIpiIPITrib and any other IPI form.
                    // In those cases vIPI and pIPI keep whatever they already held.
                    if (det.imposto.IPI != null && det.imposto.IPI.tributo.GetType() == typeof(TIpiIPITrib))
                    {
                        det.prod.vIPI = ((TIpiIPITrib)det.imposto.IPI.tributo).vIPI;
                        det.prod.pIPI = ((TIpiIPITrib)det.imposto.IPI.tributo).pIPI;
                    }

                    produtos.Add(det.prod);
                }
                
                identificacaoBindingSource.DataSource = retornoNFe.NFe.infNFe.ide;
                EmitenteBindingSource.DataSource = retornoNFe.NFe.infNFe.emit;
                EnderecoEmitenteBindingSource.DataSource = retornoNFe.NFe.infNFe.emit.enderEmit;
                DestinatarioBindingSource.DataSource = retornoNFe.NFe.infNFe.dest;
                EnderecoBindingSource.DataSource = retornoNFe.NFe.infNFe.dest.enderDest;
                GrupoTotaisIcmsBindingSource.DataSource = retornoNFe.NFe.infNFe.total.ICMSTot;
                ProdutoBindingSource.DataSource = produtos;
                TransportadoraBindingSource.DataSource = retornoNFe.NFe.infNFe.transp.transporta;
                volumeBindingSource.DataSource = retornoNFe.NFe.infNFe.transp.vol;
                VeiculoTransporteBindingSource.DataSource = retornoNFe.NFe.infNFe.transp.veicTransp;

                if (retornoNFe.NFe.infNFe.cobr != null)
                {
                    // For example, 15 installments put indices 0 to 11 in Duplicata and 12 to 14
                    // in Duplicata2. With 12 or fewer, all go to Duplicata. If dup is null, the ?.
                    // comparison is false and Duplicata is bound to null.
                    if (retornoNFe.NFe.infNFe.cobr != null && retornoNFe.NFe.infNFe.cobr.dup?.Length > 12)
                    {
                        List<Duplicata> dupicatas = new List<Duplicata>();
                        dupicatas.AddRange(retornoNFe.NFe.infNFe.cobr.dup);

                        DuplicataBindingSource.DataSource = dupicatas.GetRange(0, 12);
                        Duplicata2BindingSource.DataSource = dupicatas.GetRange(12, dupicatas.Count - 12);
                    }
                    else
                    {
                        DuplicataBindingSource.DataSource = retornoNFe.NFe.infNFe.cobr.dup;
                        Duplicata2BindingSource.DataSource = null;
                    }
                }
                else
                {
                    DuplicataBindingSource.DataSource = null;
                    Duplicata2BindingSource.DataSource = null;
                }

                rltDanfe.LocalReport.ReportEmbeddedResource = "ElneRia.Formulario.RelatorioDanfe.rdlc";
                rltDanfe.LocalReport.SetParameters(new ReportParameter("NumeroNota", retornoNFe.NFe.infNFe.ide.nNF.ToString()));

                // Pipe characters in the message are turned into hyphens. A blank or whitespace
                // message becomes an empty parameter.
                if (!string.IsNullOrWhiteSpace(retornoNFe.protocoloRetorno.infProt.xMsg))
                {
                    rltDanfe.LocalReport.SetParameters(new ReportParameter("Mensagem", retornoNFe.protocoloRetorno.infProt.xMsg.Replace("|", "-")));
                }
                else
                {
                    rltDanfe.LocalReport.SetParameters(new ReportParameter("Mensagem", string.Empty));
                }

                rltDanfe.LocalReport.SetParameters(new ReportParameter("SerieNota", retornoNFe.NFe.infNFe.ide.serie.ToString()));
                rltDanfe.LocalReport.SetParameters(new ReportParameter("ChaveNotaFormatada", Funcoes.FormatarChaveAutorizacao(retornoNFe.protocoloRetorno.infProt.chNFe)));
                rltDanfe.LocalReport.SetParameters(new ReportParameter("BarCode", imagemCodigoBarras));
                rltDanfe.LocalReport.SetParameters(new ReportParameter("ProtocoloAutorizacao", retornoNFe.protocoloRetorno.infProt.nProt));
                // When infAdic is null, the ?. yields null and the text holds only the heading.
                rltDanfe.LocalReport.SetParameters(new ReportParameter("InformacoesAdicionais", "INFORMAÇÕES COMPLEMENTARES \n\n" + retornoNFe.NFe.infNFe.infAdic?.infCpl));
                rltDanfe.LocalReport.SetParameters(new ReportParameter("FretePorConta", freteConta));
                
                // The report receives the literal text "vazio" when the path is blank or the file
                // does not exist.
                string logotipoBase64 = "vazio";
                if (!string.IsNullOrWhiteSpace(caminhoLogo) && File.Exists(caminhoLogo))
                {
                    // Disposing the bitmap right after conversion releases the lock GDI+ holds on
                    // the image file.
                    using (var logotipo = new Bitmap(caminhoLogo))
                        logotipoBase64 = Funcoes.ConvertImageToBase64(logotipo);
                }
                rltDanfe.LocalReport.SetParameters(new ReportParameter("Logotipo", logotipoBase64));

                // The comparison is case-sensitive. A null acao throws here, and the exception is
                // logged and rethrown.
                if (!acao.Equals("VISUALIZACAO"))
                {
                    // WriteAllBytes replaces any existing file at caminhoPDF.
                    var bytes = rltDanfe.LocalReport.Render("PDF");
                    File.WriteAllBytes(caminhoPDF, bytes);
                    rltDanfe.RefreshReport();
                    // Close disposes the form, which has no window yet; nothing else may touch it.
                    Close();
                    return;
                }

                rltDanfe.RefreshReport();
            }
            catch (Exception ex)
            {
                // Records the innermost exception in full, then the outer message. The bare throw
                // keeps the original stack trace.
                GravarLog(string.Format("Erro: {0}", ex.GetBaseException().ToString()));
                GravarLog(ex.Message);
                // The caller must know the report was not rendered or written.
                throw;
            }
        }
        
        /// <summary>
        /// Maps the freight mode to its printed label; any value other than 0 to 4 prints as
        /// "9-SEM FRETE".
        /// </summary>
        private string ObterTipoFrete(int modFrete)
        {
            switch (modFrete)
            {
                case 0:
                    return "0-EMITENTE";

                case 1:
                    return "1-DESTINATARIO";

                case 2:
                    return "2-TERCEIRO";

                case 3:
                    return "3-PROPRIO REMETENTE";

                case 4:
                    return "4-PROPRIO DESTINATARIO";

                default:
                    return "9-SEM FRETE";
            }
        }
        
        private void GravarLog(string conteudo)
        {
            try
            {
                // Appends in UTF-8 to MANAGER_DLL.LOG in the application base directory. Any I/O
                // failure is swallowed, so logging from the catch block cannot replace the
                // exception being rethrown.
                System.IO.StreamWriter file = new System.IO.StreamWriter(string.Format(@"{0}\MANAGER_DLL.LOG", System.AppDomain.CurrentDomain.BaseDirectory), true, System.Text.Encoding.UTF8);
                // Each entry is stamped with local time in yyyy/MM/dd HH:mm:ss format.
                file.WriteLine(string.Format("{0} - {1}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), conteudo));
                file.Close();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Wired to Load in InitializeComponent; it does nothing.
        /// </summary>
        private void FrmDanfe_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the component container, and with it the binding sources, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each binding source is attached to the report under a fixed name such as "Item" or
        /// "Duplicata2", and those names must match the embedded report's datasets. The typeof
        /// values only declare each source's schema; the constructor later replaces them with the
        /// invoice's real objects.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource4 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource5 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource6 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource7 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource8 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource9 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource10 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource11 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource12 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.rltDanfe = new Microsoft.Reporting.WinForms.ReportViewer();
            this.identificacaoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.EmitenteBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.EnderecoEmitenteBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.DestinatarioBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.EnderecoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.GrupoTotaisIcmsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ProdutoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.TransportadoraBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.TransporteBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.VeiculoTransporteBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.DuplicataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Duplicata2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.volumeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.GrupoIcmsTotalProdutoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.identificacaoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmitenteBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnderecoEmitenteBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DestinatarioBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnderecoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GrupoTotaisIcmsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProdutoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransportadoraBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransporteBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VeiculoTransporteBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DuplicataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Duplicata2BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GrupoIcmsTotalProdutoBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // rltDanfe
            // 
            this.rltDanfe.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "Identificacao";
            reportDataSource1.Value = this.identificacaoBindingSource;
            reportDataSource2.Name = "Emitente";
            reportDataSource2.Value = this.EmitenteBindingSource;
            reportDataSource3.Name = "EnderecoEmitente";
            reportDataSource3.Value = this.EnderecoEmitenteBindingSource;
            reportDataSource4.Name = "Destinatario";
            reportDataSource4.Value = this.DestinatarioBindingSource;
            reportDataSource5.Name = "EnderecoDestinatario";
            reportDataSource5.Value = this.EnderecoBindingSource;
            reportDataSource6.Name = "TotaisNota";
            reportDataSource6.Value = this.GrupoTotaisIcmsBindingSource;
            reportDataSource7.Name = "Item";
            reportDataSource7.Value = this.ProdutoBindingSource;
            reportDataSource8.Name = "Transportadora";
            reportDataSource8.Value = this.TransportadoraBindingSource;
            reportDataSource9.Name = "Volume";
            reportDataSource9.Value = this.volumeBindingSource;
            reportDataSource10.Name = "Veiculo";
            reportDataSource10.Value = this.VeiculoTransporteBindingSource;
            reportDataSource11.Name = "Duplicata";
            reportDataSource11.Value = this.DuplicataBindingSource;
            reportDataSource12.Name = "Duplicata2";
            reportDataSource12.Value = this.Duplicata2BindingSource;
            this.rltDanfe.LocalReport.DataSources.Add(reportDataSource1);
            this.rltDanfe.LocalReport.DataSources.Add(reportDataSource2);
            this.rltDanfe.LocalReport.DataSources.Add(reportDataSource3);
            this.rltDanfe.LocalReport.DataSources.Add(reportDataSource4);
            this.rltDanfe.LocalReport.DataSources.Add(reportDataSource5);
            this.rltDanfe.LocalReport.DataSources.Add(reportDataSource6);
            this.rltDanfe.LocalReport.DataSources.Add(reportDataSource7);
            this.rltDanfe.LocalReport.DataSources.Add(reportDataSource8);
            this.rltDanfe.LocalReport.DataSources.Add(reportDataSource9);
            this.rltDanfe.LocalReport.DataSources.Add(reportDataSource10);
            this.rltDanfe.LocalReport.DataSources.Add(reportDataSource11);
            this.rltDanfe.LocalReport.DataSources.Add(reportDataSource12);
            this.rltDanfe.LocalReport.ReportEmbeddedResource = "ElneRia.Formulario.RelatorioDanfe.rdlc";
            this.rltDanfe.Location = new System.Drawing.Point(0, 0);
            this.rltDanfe.Name = "rltDanfe";
            this.rltDanfe.Size = new System.Drawing.Size(816, 565);
            this.rltDanfe.TabIndex = 0;
            // 
            // identificacaoBindingSource
            // 
            this.identificacaoBindingSource.DataSource = typeof(ElneRia.Objetos.XmlNFe.Identificacao);
            // 
            // EmitenteBindingSource
            // 
            this.EmitenteBindingSource.DataSource = typeof(ElneRia.Objetos.XmlNFe.Emitente);
            // 
            // EnderecoEmitenteBindingSource
            // 
            this.EnderecoEmitenteBindingSource.DataSource = typeof(ElneRia.Objetos.XmlNFe.Endereco);
            // 
            // DestinatarioBindingSource
            // 
            this.DestinatarioBindingSource.DataSource = typeof(ElneRia.Objetos.XmlNFe.Destinatario);
            // 
            // EnderecoBindingSource
            // 
            this.EnderecoBindingSource.DataSource = typeof(ElneRia.Objetos.XmlNFe.Endereco);
            // 
            // GrupoTotaisIcmsBindingSource
            // 
            this.GrupoTotaisIcmsBindingSource.DataSource = typeof(ElneRia.Objetos.XmlNFe.GrupoTotaisIcms);
            // 
            // ProdutoBindingSource
            // 
            this.ProdutoBindingSource.DataSource = typeof(ElneRia.Objetos.XmlNFe.Produto);
            // 
            // TransportadoraBindingSource
            // 
            this.TransportadoraBindingSource.DataSource = typeof(ElneRia.Objetos.XmlNFe.Transportadora);
            // 
            // TransporteBindingSource
            // 
            this.TransporteBindingSource.DataSource = typeof(ElneRia.Objetos.XmlNFe.Transporte);
            // 
            // VeiculoTransporteBindingSource
            // 
            this.VeiculoTransporteBindingSource.DataSource = typeof(ElneRia.Objetos.XmlNFe.VeiculoTransporte);
            // 
            // DuplicataBindingSource
            // 
            this.DuplicataBindingSource.DataSource = typeof(ElneRia.Objetos.XmlNFe.Duplicata);
            // 
            // Duplicata2BindingSource
            // 
            this.Duplicata2BindingSource.DataSource = typeof(ElneRia.Objetos.XmlNFe.Duplicata);
            // 
            // volumeBindingSource
            // 
            this.volumeBindingSource.DataSource = typeof(ElneRia.Objetos.XmlNFe.Volume);
            // 
            // GrupoIcmsTotalProdutoBindingSource
            // 
            this.GrupoIcmsTotalProdutoBindingSource.DataSource = typeof(ElneRia.Objetos.XmlNFe.GrupoIcmsTotalProduto);
            // 
            // FrmDanfe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(816, 565);
            this.Controls.Add(this.rltDanfe);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmDanfe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmDanfe_Load);
            ((System.ComponentModel.ISupportInitialize)(this.identificacaoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmitenteBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnderecoEmitenteBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DestinatarioBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnderecoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GrupoTotaisIcmsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProdutoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransportadoraBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransporteBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VeiculoTransporteBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DuplicataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Duplicata2BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GrupoIcmsTotalProdutoBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
