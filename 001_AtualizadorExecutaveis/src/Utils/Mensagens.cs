/*
 * Shared validation texts and MetroMessageBox wrappers for the forms. Confirmation returns true
 * only on Yes. ExibirMensagem shows an OK box titled "Atenção". AbortarComMensagem shows the
 * message and then throws, which lets a validation check stop the caller's flow in one call.
 * ExibirMensagemComFoco returns the cursor to the field that needs correcting.
 */
using MetroFramework.Forms;
using System;
using System.Windows.Forms;
using MetroFramework.Controls;
using MetroFramework;

namespace AtualizadorExecutaveis.Utils
{
    public static class Mensagens
    {
        public const string MSG_NENHUM_APP_SELECIONADO = "Nenhum aplicativo selecionado para atualização!";
        public const string MSG_NENHUM_MODULO_SELECIONADO = "Nenhum módulo selecionado para OPaf!";
        public const string MSG_DIRETORIO_NAO_INFORMADO = "Diretório da aplicação não informado!";
        public const string MSG_DIRETORIO_NAO_ENCONTRADO = "Diretório da aplicação não encontrado!";
        public const string MSG_ARQUIVO_INSTALL_UTIL_NAO_ENCONTRADO = "O arquivo InstallUtil.exe não encontrado!";        

        public static bool RealizarConfirmacao(MetroForm form, string mensagem)
        {
            // Any answer other than Yes, including closing the box, counts as not confirmed.
            return DialogResult.Yes.Equals(MetroMessageBox.Show(form, mensagem, "Confirmação",
                                                                    MessageBoxButtons.YesNo,
                                                                    MessageBoxIcon.Question, 
                                                                    true));
        }

        /// <summary>
        /// The thrown Exception carries the same text, so the caller must catch it to end the
        /// operation after the user has already seen the message.
        /// </summary>
        public static void AbortarComMensagem(MetroForm form,
                                                string mensagem,
                                                MessageBoxIcon icone = MessageBoxIcon.Asterisk,
                                                int tamanhoJanela = 150)
        {
            ExibirMensagem(form, mensagem, icone, tamanhoJanela);
            throw new Exception(mensagem);
        }

        public static void ExibirMensagem(MetroForm form,
                                            string mensagem,
                                            MessageBoxIcon icone = MessageBoxIcon.Asterisk,
                                            int tamanhoJanela = 150)
        {
            // tamanhoJanela and the icon are passed through to MetroMessageBox; both default to
            // the values in the signature.
            MetroMessageBox.Show(form, mensagem, "Atenção", MessageBoxButtons.OK, icone, tamanhoJanela, true);
        }

        public static void ExibirMensagemComFoco(MetroForm form,
                                                    string mensagem,
                                                    MetroTextBox campo,
                                                    MessageBoxIcon icone = MessageBoxIcon.Asterisk,
                                                    int tamanhoJanela = 150)
        {
            ExibirMensagem(form, mensagem, icone, tamanhoJanela);
            // Focus is set after ExibirMensagem returns, so the cursor lands on the field the
            // message refers to.
            campo.Focus();
        }
    }
}
