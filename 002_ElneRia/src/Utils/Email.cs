using ElneRia.Classes.Utilitarias;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;

namespace ElneRia.Utils
{
    /// <summary>
    /// Holds the SMTP settings and message fields. Enviar checks the recipient and server
    /// reachability before it builds and sends the message.
    /// </summary>
    public class Email
    {
        /// <summary>
        /// Requer autenticação do SMTP
        /// </summary>
        public bool requerAutenticacao { get; set; }

        /// <summary>
        /// Indica se o conteúdo do e-mail está no formato HTML
        /// </summary>
        public bool conteudoFormatoHtml { get; set; }

        /// <summary>
        /// Timeout para envio
        /// </summary>
        public int segundosTimeout { get; set; }

        /// <summary>
        /// Porta de saida utilizada pelo SMTP
        /// </summary>
        public int porta { get; set; }

        /// <summary>
        /// Servidor SMTP
        /// </summary>
        public string servidor { get; set; }

        /// <summary>
        /// Usuário remetente
        /// </summary>
        public string usuario { get; set; }

        /// <summary>
        /// Senha do remetente
        /// </summary>
        public string senha { get; set; }

        /// <summary>
        /// Nome de exibição do e-mail
        /// </summary>
        public string remetenteNome { get; set; }

        /// <summary>
        /// E-mail com cópia
        /// </summary>
        public string cc { get; set; }

        /// <summary>
        /// Assunto do e-mail
        /// </summary>
        public string assunto { get; set; }

        /// <summary>
        /// Corpo da mensagem do e-mail
        /// </summary>
        public string mensagem { get; set; }

        /// <summary>
        /// E-mail do destinatário
        /// </summary>
        public string destinatario { get; set; }

        /// <summary>
        /// Arquivos para anexar no e-mail, o caminho desses arquivos devem ser completo, apartir do root de acesso
        /// </summary>
        public List<string> arquivosAnexos { get; set; }

        /// <summary>
        /// Throws a plain Exception carrying the given text for null, empty or whitespace-only
        /// values. ValidarConexao catches these and returns them as a failed Retorno.
        /// </summary>
        private void ValidarConfiguracao(string informacao, string mensagemFalha)
        {
            if (string.IsNullOrWhiteSpace(informacao))
            {
                throw new Exception(mensagemFalha);
            }
        }

        /// <summary>
        /// Valida a conexão do E-mail com o servidor SMTP
        /// </summary>
        /// <returns>Reportamento do resultado da validação</returns>
        public Retorno ValidarConexao()
        {
            TcpClient tcpClient = null;
            try
            {
                ValidarConfiguracao(this.servidor, Mensagens.MSG_EMAIL_SERVIDOR_SMTP_NAO_INFORMADO);
                ValidarConfiguracao(this.usuario, Mensagens.MSG_EMAIL_REMETENTE_NAO_INFORMADO);
                ValidarConfiguracao(this.senha, Mensagens.MSG_EMAIL_SENHA_NAO_INFORMADA);

                // A zero or negative port is rejected before any network attempt is made.
                if(porta <= 0)
                {
                    throw new Exception(Mensagens.MSG_EMAIL_PORTA_NAO_INFORMADA);
                }

                tcpClient = new TcpClient();
                var result = tcpClient.BeginConnect(this.servidor, this.porta, null, null);
                // This is only a one-second TCP reachability probe and does not use
                // segundosTimeout. A server that takes longer to accept the connection fails this
                // check even if SMTP itself would work.
                if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(1)))
                {
                    throw new Exception(string.Format(Mensagens.MSG_EMAIL_FALHA_CONEXAO_SERVIDOR_PORTA, this.servidor, this.porta));
                }

                // EndConnect rethrows connection errors such as a refused port. They land in the
                // catch below as a failed Retorno.
                tcpClient.EndConnect(result);
                return new Retorno();
            }
            catch (Exception ex)
            {
                return new Retorno(ex);
            }
            finally
            {
                // The probe's socket is closed whatever the result.
                tcpClient?.Close();
            }
        }

        /// <summary>
        /// Envia o email utilizando SMTP
        /// </summary>
        /// <returns>Reportamento do resultado da operação</returns>
        public virtual Retorno Enviar()
        {
            // This check sits outside ValidarConexao's try block, so a missing recipient throws
            // instead of returning a Retorno.
            this.ValidarConfiguracao(this.destinatario, Mensagens.MSG_EMAIL_DESTINATARIO_NAO_INFORMADO);
            Retorno retorno = this.ValidarConexao();

            if (!retorno.ValidarSucesso())
            {
                return retorno;
            }

            MailMessage mensagem = new MailMessage();
            mensagem.From = new MailAddress(this.usuario, this.remetenteNome);//Define o endereço do remetente
            // MailAddressCollection.Add accepts comma-separated lists, so recipients separated by
            // semicolons are converted to commas. cc is added without this conversion.
            mensagem.To.Add(this.destinatario.Replace(";", ","));//Atribui o endereço de destino

            if (!string.IsNullOrWhiteSpace(this.cc))
            {
                mensagem.CC.Add(this.cc);
            }

            mensagem.Priority = MailPriority.Normal;//Prioridade do e-mail como NORMAL
            mensagem.IsBodyHtml = this.conteudoFormatoHtml;//Permite corpo da mensagem conter codigo HTML para formatação
            // Subject and body use Latin-1 so Portuguese accents are sent in a single-byte
            // charset.
            mensagem.SubjectEncoding = Funcoes.GetEncodingLatin();
            mensagem.BodyEncoding = Funcoes.GetEncodingLatin();
            mensagem.Subject = this.assunto;
            mensagem.Body = this.mensagem;

            Attachment arquivoAnexo = null;

            if (this.arquivosAnexos != null && this.arquivosAnexos.Count > 0)
            {
                foreach (string arquivo in this.arquivosAnexos)
                {
                    // Each path must be complete. Every file is attached as
                    // application/octet-stream whatever its type.
                    arquivoAnexo = new Attachment(arquivo, System.Net.Mime.MediaTypeNames.Application.Octet);
                    mensagem.Attachments.Add(arquivoAnexo);
                }
            }

            SmtpClient smtp = new SmtpClient();//Disponibiliza classe para envio do email
            smtp.Credentials = new NetworkCredential(this.usuario, this.senha);//Cria a credencial do usuario
            smtp.Host = this.servidor;//Servidor HOST smtp do email remetente
            smtp.Port = this.porta;//Porta de comunicação para o SMTP
            // SSL is controlled by requerAutenticacao. Credentials are set whether or not it is
            // enabled.
            smtp.EnableSsl = this.requerAutenticacao;//Quando ativado, informa que a comunicação com o smtp é de forma segura
            // For example, 30 seconds becomes 30000 ms.
            smtp.Timeout = this.segundosTimeout * 1000;//Tempo limite convertido de segundos para milissegundos

            try
            {
                smtp.Send(mensagem);//Invoca chamada de envio do método
            }
            catch (Exception exception)
            {
                // Send failures are stored in the same Retorno returned by ValidarConexao instead
                // of being thrown.
                retorno.AtualizarFalha(exception, string.Empty);
            }
            finally
            {
                // Attachments are closed and detached from the message whether the send succeeded
                // or failed.
                foreach (Attachment anexo in mensagem.Attachments)
                    anexo.Dispose();
                mensagem.Attachments.Clear();

                if (arquivoAnexo != null)
                {
                    arquivoAnexo.Dispose();
                }
            }

            return retorno;
        }
    }
}
