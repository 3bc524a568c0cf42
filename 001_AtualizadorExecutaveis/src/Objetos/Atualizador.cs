/*
 * Base for the update routines, holding one DadosAtualizacao that subclasses reach only through
 * these getters. Each subclass names its app, and that name selects the source folder under the
 * ARQUIVOS directory. Each subclass also defines the update steps. Progress lines go to the shared
 * log text box with a timestamp.
 */
using AtualizadorExecutaveis.Utils;
using System;
using System.ServiceProcess;

namespace AtualizadorExecutaveis.Objetos
{
    public abstract class Atualizador
    {
        /// <summary>
        /// Set once by the constructor and never replaced.
        /// </summary>
        private DadosAtualizacao dados;

        public abstract void RealizarAtualizacao();
        protected abstract string GetNomeApp();

        public Atualizador(DadosAtualizacao dadosAtualizacao)
        {
            dados = dadosAtualizacao;
        }

        public Modulos ObterModulos()
        {
            return dados.modulos;
        }

        public bool ServicoManager()
        {
            return dados.servicoManager;
        }

        public string ObterArquivoInstallUtil()
        {
            return dados.arquivoInstalador;
        }

        public string ObterDiretorioArquivosApp()
        {
            // If diretorioArquivos is "C:\Tool\ARQUIVOS\" and GetNomeApp returns "OPaf", the
            // result is "C:\Tool\ARQUIVOS\OPaf\".
            return Funcoes.FormatarDiretorioComContraBarra($"{dados.diretorioArquivos}{GetNomeApp()}");
        }

        public string ObterDiretorioDestino()
        {
            return dados.diretorioAplicacaoDestino;
        }

        public string ObterDiretorioSchemas()
        {
            return Funcoes.FormatarDiretorioComContraBarra($"{dados.diretorioArquivos}Schema");
        }

        public void AtualizarLog(string mensagem)
        {
            // The line looks like "05/03/2024 14:07:09 - mensagem" and ends with a newline, so
            // each call adds one log line.
            dados.campoLog.AppendText($"{DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss")} - {mensagem}{Environment.NewLine}");
        }
    }
}
