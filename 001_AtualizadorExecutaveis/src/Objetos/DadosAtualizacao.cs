/*
 * Carries the settings for one update run: the log box, the install directory, the ARQUIVOS source
 * directory, and either the module flags or the service flag with the InstallUtil path. All
 * setters are private, so values are fixed at construction. The two-argument constructor does the
 * shared path setup, and each overload adds the data for one kind of updater.
 */
using AtualizadorExecutaveis.Utils;
using MetroFramework.Controls;
using System.Windows.Forms;

namespace AtualizadorExecutaveis.Objetos
{
    public class DadosAtualizacao
    {
        public MetroTextBox campoLog { get; private set; }
        public string diretorioAplicacaoDestino { get; private set; }
        public string diretorioArquivos { get; private set; }
        public Modulos modulos { get; private set; }
        public bool servicoManager { get; private set; }
        public string arquivoInstalador { get; private set; }

        public DadosAtualizacao(MetroTextBox campoLog, string diretorioAplicacaoDestino)
        {
            this.campoLog = campoLog;
            // The trailing backslash lets updaters append file and folder names directly; a blank
            // input becomes an empty string.
            this.diretorioAplicacaoDestino = Funcoes.FormatarDiretorioComContraBarra(diretorioAplicacaoDestino);
            // With the executable in "C:\Tool" this becomes "C:\Tool\ARQUIVOS\".
            diretorioArquivos = $"{Funcoes.FormatarDiretorioComContraBarra(Application.StartupPath)}ARQUIVOS\\";            
        }

        public DadosAtualizacao(MetroTextBox campoLog, string diretorioAplicacaoDestino, Modulos modulos) : this(campoLog, diretorioAplicacaoDestino)
        {
            // Here servicoManager stays false and arquivoInstalador stays null.
            this.modulos = modulos;
        }

        public DadosAtualizacao(MetroTextBox campoLog, string diretorioAplicacaoDestino, bool servicoManager, string arquivoInstallUtil) : this(campoLog, diretorioAplicacaoDestino)
        {
            // Here modulos stays null.
            this.servicoManager = servicoManager;
            arquivoInstalador = arquivoInstallUtil;
        }
    }
}
