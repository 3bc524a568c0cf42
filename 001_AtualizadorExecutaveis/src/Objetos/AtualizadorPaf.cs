/*
 * Updates the OPaf install from ARQUIVOS\OPaf. It moves the DLLs folder and then moves each
 * executable or jar whose module flag is set, from a flat source into its destination subfolder.
 * After that come the NFE schemas and the ConfiguradorNFE folder, and last the DLL registration.
 * Destination paths are built by plain concatenation, which works because DadosAtualizacao stores
 * the destination with a trailing backslash. ObterModulos is dereferenced throughout, so this
 * class needs a DadosAtualizacao built with the Modulos overload.
 */
using AtualizadorExecutaveis.Utils;
using System.Diagnostics;

namespace AtualizadorExecutaveis.Objetos
{
    public class AtualizadorPaf : Atualizador
    {        
        public AtualizadorPaf(DadosAtualizacao dadosAtualizacao) : base(dadosAtualizacao)
        {
        }

        /// <summary>
        /// DLLs are moved first and ElneRia.dll is registered last, so RegAsm sees the new file.
        /// Each executable is moved only when its module flag is set.
        /// </summary>
        public override void RealizarAtualizacao()
        {
            AtualizarLog($"Atualizando arquivos do diretório {ObterDiretorioDestino()}DLLs");
            // This uses the default move mode, so ARQUIVOS\OPaf\DLLs is deleted once all its files
            // are moved.
            Funcoes.CopiarArquivosDiretorio($"{ObterDiretorioArquivosApp()}DLLs", $"{ObterDiretorioDestino()}DLLs");

            // OPath.exe is moved whatever modules are selected.
            ValidarAtualizacaoArquivo(true, "OPath.exe", "OPath.exe");
            ValidarAtualizacaoArquivo(ObterModulos().opaf, "Importacao.exe", "Importacao.exe");
            ValidarAtualizacaoArquivo(ObterModulos().opaf, "OPaf.exe", "OPaf.exe");
            ValidarAtualizacaoArquivo(ObterModulos().opaf, "Configurador.exe", "Configurador\\Configurador.exe");
            ValidarAtualizacaoArquivo(ObterModulos().opaf, "IntegradorID.exe", "Integrador\\IntegradorID.exe");
            // Moved when any of opaf, odav or opv is set.
            ValidarAtualizacaoArquivo(ObterModulos().AtualizarIntegradorWeb(), "IntegradorWeb.jar", "IntegradorWeb\\IntegradorWeb.jar");
            ValidarAtualizacaoArquivo(ObterModulos().nfe, "NFE.exe", "NFE\\NFE.exe");
            ValidarAtualizacaoArquivo(ObterModulos().odav, "ODav.exe", "ODav\\ODav.exe");
            ValidarAtualizacaoArquivo(ObterModulos().opaf, "OGestao.exe", "OGestao\\OGestao.exe");
            ValidarAtualizacaoArquivo(ObterModulos().opv, "OPv.exe", "OPv\\OPv.exe");
            ValidarAtualizacaoArquivo(ObterModulos().wsopaf, "WSOPaf.jar", "WSOPaf\\WSOPaf.jar");

            if (ObterModulos().nfe)
            {
                AtualizarLog($"Atualizando arquivos do schema do diretório {ObterDiretorioDestino()}NFE\\Settings\\Schema");
                // Passing false copies instead of moving, so the ARQUIVOS\Schema source folder is
                // left in place.
                Funcoes.CopiarArquivosDiretorio(ObterDiretorioSchemas(), $"{ObterDiretorioDestino()}NFE\\Settings\\Schema", false);
            }

            if (ObterModulos().configuradorNfe)
            {
                AtualizarLog("Atualizando arquivos do ConfiguradorNFE");
                // The folder's contents are merged into the Configurador folder that also receives
                // Configurador.exe.
                Funcoes.CopiarArquivosDiretorio($"{ObterDiretorioArquivosApp()}ConfiguradorNFE", $"{ObterDiretorioDestino()}Configurador");
            }

            RegistrarManagerDll();
        }

        /// <summary>
        /// Both names are relative: the source is under the app folder in ARQUIVOS and the
        /// destination is under the install directory. A failed move throws out of
        /// RealizarAtualizacao and stops the remaining steps.
        /// </summary>
        private void ValidarAtualizacaoArquivo(bool moverArquivo, string arquivoOrigem, string arquivoDestino)
        {
            if (moverArquivo)
            {
                AtualizarLog($"Atualizando arquivo {ObterDiretorioDestino()}{arquivoDestino}");
                Funcoes.MoverArquivo($"{ObterDiretorioArquivosApp()}{arquivoOrigem}", $"{ObterDiretorioDestino()}{arquivoDestino}");
            }
        }

        private void RegistrarManagerDll()
        {
            AtualizarLog($"Realizando atualização do registro da ElneRia.dll");

            string arquivoDll = $"{ObterDiretorioDestino()}DLLs\\ElneRia.dll";

            Process processoCmd = Funcoes.CriarProcessoCmd();
            processoCmd.Start();
            // The /d switch changes the drive as well as the folder, in case the install is on
            // another drive.
            processoCmd.StandardInput.WriteLine($"cd /d \"{ObterDiretorioDestino()}DLLs\"");
            // The DLL is first unregistered silently (/s), then registered again with /codeBase,
            // which records this file's path in the COM registration.
            processoCmd.StandardInput.WriteLine($"RegAsm.exe \"{arquivoDll}\" -u /s");
            processoCmd.StandardInput.WriteLine($"RegAsm.exe \"{arquivoDll}\" /codeBase /s");
            processoCmd.Close();
        }

        protected override string GetNomeApp()
        {
            // Used as the subfolder name under ARQUIVOS.
            return "OPaf";
        }
    }
}
