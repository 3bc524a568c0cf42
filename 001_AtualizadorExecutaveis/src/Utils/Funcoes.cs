/*
 * Static helpers behind the updaters and forms: trimmed text-box reads, directory creation and
 * forced deletion, and recursive folder move or copy. Also here are trailing-backslash path
 * normalization, the innermost exception message, and a factory for a hidden cmd.exe process
 * driven through stdin. Most file operations wrap failures in a new Exception with a Portuguese
 * message naming the path. ExcluirArquivo is the exception and ignores errors.
 */
using MetroFramework.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;

namespace AtualizadorExecutaveis.Utils
{
    public static class Funcoes
    {
        public static string GetTexto(MetroTextBox campo)
        {
            // Trimmed so leading or trailing spaces in a typed path or value are ignored.
            return campo.Text.Trim();
        }

        public static bool ValidarPreenchimento(MetroTextBox campo)
        {
            // True only when the field has visible text after trimming.
            return !string.IsNullOrWhiteSpace(GetTexto(campo));
        }

        public static void CriarDiretorio(string diretorio)
        {
            try
            {
                if (!Directory.Exists(diretorio))
                {
                    Directory.CreateDirectory(diretorio);
                }
            }
            catch (Exception)
            {
                // The original error is replaced by a message naming only the directory.
                throw new Exception($"Não foi possivel criar o diretório {diretorio}!");
            }
        }

        public static void ExcluirArquivo(string nomeArquivo)
        {
            try
            {
                // A blank name is skipped, and any delete error is swallowed, so callers continue
                // even when the old destination file remains.
                if (!string.IsNullOrWhiteSpace(nomeArquivo))
                {
                    File.Delete(nomeArquivo);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Does nothing if the folder is missing. It recurses into subfolders first, so every file
        /// at every depth passes through ExcluirArquivosDiretorio before the final recursive
        /// Directory.Delete.
        /// </summary>
        public static void ExcluirDiretorio(string diretorioExclusao)
        {
            if (!Directory.Exists(diretorioExclusao))
            {
                return;
            }

            DirectoryInfo diretorioEncontrado = new DirectoryInfo(diretorioExclusao);

            foreach (DirectoryInfo diretorio in diretorioEncontrado.GetDirectories())
            {
                ExcluirDiretorio(diretorio.FullName);
            }

            ExcluirArquivosDiretorio(diretorioEncontrado.GetFiles());
            Directory.Delete(diretorioExclusao, true);
        }

        private static void ExcluirArquivosDiretorio(FileInfo[] arquivos)
        {
            foreach (FileInfo file in arquivos)
            {
                // Each file is made owned by the current Windows user with full control, and its
                // attributes are reset so a read-only flag cannot block File.Delete.
                FileSecurity fileSecurity = File.GetAccessControl(file.FullName);
                SecurityIdentifier identifier;
                // The identity is disposed right after its SID is read; the SID stays usable.
                using (WindowsIdentity identidade = WindowsIdentity.GetCurrent())
                    identifier = identidade.User;

                fileSecurity.SetOwner(identifier);
                fileSecurity.SetAccessRule(new FileSystemAccessRule(identifier, FileSystemRights.FullControl, AccessControlType.Allow));

                File.SetAccessControl(file.FullName, fileSecurity);
                File.SetAttributes(file.FullName, FileAttributes.Normal);

                File.Delete(file.FullName);
            }
        }

        /// <summary>
        /// A missing source throws; the destination is created if needed. Files go first, then
        /// subfolders recursively. When moving, the source folder is then deleted recursively; a
        /// file that fails to move throws first, so it is never deleted with the folder.
        /// </summary>
        public static void CopiarArquivosDiretorio(string diretorioOrigem, string diretorioDestino, bool moverArquivos = true)
        {
            var diretorio = new DirectoryInfo(diretorioOrigem);
            if (!diretorio.Exists)
            {
                throw new Exception($"O diretório {diretorioOrigem} não foi encontrado!");
            }

            CriarDiretorio(diretorioDestino);

            foreach (FileInfo arquivo in diretorio.GetFiles())
            {
                // Path.Combine gives the same result whether or not diretorioDestino ends with a
                // backslash.
                string arquivoDestino = Path.Combine(diretorioDestino, arquivo.Name);

                if (moverArquivos)
                {
                    MoverArquivo(arquivo.FullName, arquivoDestino);
                }
                else
                {
                    CopiarArquivo(arquivo.FullName, arquivoDestino);
                }
            }

            foreach (DirectoryInfo diretorioFilho in diretorio.GetDirectories())
            {
                string caminhoCompleto = Path.Combine(diretorioDestino, diretorioFilho.Name);
                // The same move or copy mode is passed down to every subfolder level.
                CopiarArquivosDiretorio(diretorioFilho.FullName, caminhoCompleto, moverArquivos);
            }

            if (moverArquivos)
            {
                Directory.Delete(diretorioOrigem, true);
            }
        }

        public static string FormatarDiretorioComContraBarra(string diretorio)
        {
            // Null, empty or whitespace input returns an empty string rather than a lone
            // backslash.
            if (string.IsNullOrWhiteSpace(diretorio))
            {
                return string.Empty;
            }

            // "C:\App" becomes "C:\App\", while "C:\App\" is returned unchanged.
            if (!diretorio.EndsWith("\\"))
            {
                diretorio += "\\";
            }

            return diretorio;
        }

        /// <summary>
        /// A copy error is thrown with the file name. The attributes reset keeps a read-only source
        /// flag from blocking the next update of this file.
        /// </summary>
        public static void CopiarArquivo(string arquivoOrigem, string arquivoDestino)
        {
            try
            {
                // The destination is removed first, and CopyTo is also told to overwrite.
                ExcluirArquivo(arquivoDestino);
                new FileInfo(arquivoOrigem).CopyTo(arquivoDestino, true);
                File.SetAttributes(arquivoDestino, FileAttributes.Normal);
            }
            catch (Exception ex)
            {
                throw new Exception($"Não foi possivel copiar o arquivo {arquivoOrigem}! {ex.Message}");
            }
        }

        /// <summary>
        /// MoveTo does not overwrite in .NET Framework, so any existing destination is deleted
        /// first. An error is thrown with the file name, leaving the file in the source folder.
        /// </summary>
        public static void MoverArquivo(string arquivoOrigem, string arquivoDestino)
        {
            try
            {
                ExcluirArquivo(arquivoDestino);
                new FileInfo(arquivoOrigem).MoveTo(arquivoDestino);
                File.SetAttributes(arquivoDestino, FileAttributes.Normal);
            }
            catch (Exception ex)
            {
                throw new Exception($"Não foi possivel mover o arquivo {arquivoOrigem}! {ex.Message}");
            }
        }

        /// <summary>
        /// Walks down the InnerException chain to the deepest exception whose message is not blank.
        /// Suppose A wraps B("x") and B wraps C(""). A's inner B has a message, so the call
        /// recurses into B. B's inner C is blank, so it returns "x".
        /// </summary>
        public static string GetDetalhamentoException(this Exception ex)
        {
            if (ex.InnerException == null || string.IsNullOrWhiteSpace(ex.InnerException.Message))
            {
                return ex.Message;
            }

            return GetDetalhamentoException(ex.InnerException);
        }

        /// <summary>
        /// Returns an unstarted process. Callers start it and write commands to StandardInput.
        /// </summary>
        public static Process CriarProcessoCmd()
        {
            return new Process
            {
                StartInfo =
                {
                    FileName = "cmd.exe",
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                    Verb = "runas"
                }
            };
        }

        public static string ObterDiretorioLocal()
        {
            // The application's base folder with a trailing backslash, ready for appending names.
            return FormatarDiretorioComContraBarra(AppDomain.CurrentDomain.BaseDirectory);
        }
    }
}
