/*
 * Updates a Windows service install, either the manager or the printer variant depending on the
 * servicoManager flag. It moves the whole app folder from ARQUIVOS into the destination and, for
 * the manager, also moves the Schema folder. It then runs InstallUtil on the service executable
 * and finally sets the service to auto-start and starts it. The app name doubles as the source
 * folder name and the Windows service name used by sc and net. The object needs DadosAtualizacao
 * built with the overload that supplies servicoManager and the InstallUtil path.
 */
using AtualizadorExecutaveis.Utils;
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;

namespace AtualizadorExecutaveis.Objetos
{
    public class AtualizadorServico : Atualizador
    {
        public AtualizadorServico(DadosAtualizacao dadosAtualizacao) : base(dadosAtualizacao)
        {
        }

        public override void RealizarAtualizacao()
        {
            AtualizarLog($"Atualizando arquivos do diretório {ObterDiretorioDestino()}");
            // Moving deletes ARQUIVOS\IDManager (or IDPrinter) once its contents are in the
            // destination.
            Funcoes.CopiarArquivosDiretorio(ObterDiretorioArquivosApp(), ObterDiretorioDestino());

            if (ServicoManager())
            {
                AtualizarLog($"Atualizando arquivos do schema do diretório {ObterDiretorioDestino()}Schema");
                // Also a move, so ARQUIVOS\Schema is deleted afterwards.
                Funcoes.CopiarArquivosDiretorio(ObterDiretorioSchemas(), $"{ObterDiretorioDestino()}Schema");
            }

            // The service is installed before it is configured and started, since sc and net need
            // it registered.
            PublicarServicoWindows();
            IniciarServicoWindows();
        }

        protected override string GetNomeApp()
        {
            // The same string is the folder under ARQUIVOS and the service name passed to sc and
            // net start.
            return ServicoManager() ? "IDManager" : "IDPrinter";
        }

        private string ObterNomeInstaladorServico()
        {
            // With destination "C:\ID\" and the manager flag set this gives
            // "C:\ID\IDSolucaoFiscal.exe"; otherwise "C:\ID\IDPrinter.exe".
            return $"{ObterDiretorioDestino()}{(ServicoManager() ? "IDSolucaoFiscal.exe" : "IDPrinter.exe")}";
        }

        public void PublicarServicoWindows()
        {
            try
            {
                AtualizarLog($"Publicando serviço {GetNomeApp()}");                

                Process processInstaller = new Process();
                processInstaller.StartInfo.FileName = ObterArquivoInstallUtil();
                processInstaller.StartInfo.RedirectStandardInput = true;
                processInstaller.StartInfo.CreateNoWindow = true;
                processInstaller.StartInfo.RedirectStandardOutput = true;
                processInstaller.StartInfo.UseShellExecute = false;
                processInstaller.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;                
                // Quoted so install paths with spaces reach InstallUtil as one argument.
                processInstaller.StartInfo.Arguments = $"\"{ObterNomeInstaladorServico()}\"";
                
                processInstaller.Start();
                // Read to the end so InstallUtil never blocks on a full output pipe.
                processInstaller.StandardOutput.ReadToEnd();
                processInstaller.WaitForExit();
                processInstaller.Close();
            }
            catch (Exception ex)
            {
                // The message carries the innermost non-empty exception message; it is logged and
                // then rethrown so the caller stops the update.
                string mensagemErro = $"Falha ao publicar serviços do windows. {Funcoes.GetDetalhamentoException(ex)}";
                AtualizarLog(mensagemErro);
                throw new Exception(mensagemErro);
            }
        }

        public void IniciarServicoWindows()
        {
            try
            {
                AtualizarLog($"Iniciando serviço {GetNomeApp()}");                

                Process processoCmd = Funcoes.CriarProcessoCmd();
                processoCmd.Start();
                processoCmd.StandardInput.WriteLine($"cd {Environment.SystemDirectory}");
                // The space after "start=" is required by sc's argument syntax.
                processoCmd.StandardInput.WriteLine($"sc config {GetNomeApp()} start= auto");
                // The commands run asynchronously through stdin, so these pauses give sc and net
                // start time to run before the next command and before Close.
                Thread.Sleep(1000);
                processoCmd.StandardInput.WriteLine($"net start {GetNomeApp()}");
                Thread.Sleep(2000);
                processoCmd.Close();
            }
            catch (Exception ex)
            {
                // Same log-then-throw handling as PublicarServicoWindows.
                string mensagemErro = $"Falha ao iniciar serviços do windows. {Funcoes.GetDetalhamentoException(ex)}";
                AtualizarLog(mensagemErro);
                throw new Exception(mensagemErro);
            }
        }
    }
}
