/*
 * User-facing Portuguese messages reporting email send results and missing SMTP settings.
 */
namespace ElneRia.Utils
{
    /// <summary>
    /// Declared in ElneRia.Utils, so callers import that namespace, not Mensagens.
    /// </summary>
    public static class Mensagens
    {
        public const string MSG_EMAIL_ENVIADO_SUCESSO = "Email enviado com sucesso!";

        public const string MSG_EMAIL_NAO_ENVIADO = "Não foi possível enviar email!";

        /// <summary>
        /// Its text speaks of a failed connection rather than of invalid data.
        /// </summary>
        public const string MSG_EMAIL_DADOS_INVALIDOS = "Não foi possível estabelecer conexão!";

        public const string MSG_EMAIL_REMETENTE_NAO_INFORMADO = "O e-mail do remetente não configurado.";

        public const string MSG_EMAIL_DESTINATARIO_NAO_INFORMADO = "O e-mail do destinatário não configurado.";

        public const string MSG_EMAIL_SENHA_NAO_INFORMADA = "Senha do e-mail do remetente não configurada.";

        public const string MSG_EMAIL_SERVIDOR_SMTP_NAO_INFORMADO = "Servidor SMTP não configurado.";

        public const string MSG_EMAIL_PORTA_NAO_INFORMADA = "Porta SMTP não configurada.";

        /// <summary>
        /// Format string: pass the server as {0} and the port as {1} to string.Format; other
        /// callers must supply both arguments.
        /// </summary>
        public const string MSG_EMAIL_FALHA_CONEXAO_SERVIDOR_PORTA = "Não foi possível obter comunicação com o servidor {0} na porta {1}.";
    }
}
