/*
 * Carries what is needed to reach one database: host IP, port, user, password and database path.
 * The parameterless constructor leaves them all at their defaults.
 */
namespace ElneRia.Classes.Concentracao
{
    public class DadosConexaoBD
    {
        public string ip { get; set; }
        public int porta { get; set; }
        public string usuario { get; set; }
        public string senha { get; set; }
        public string caminhoBanco { get; set; }

        public DadosConexaoBD()
        {

        }

        public DadosConexaoBD(string ip, int porta, string usuario, string senha, string caminhoBanco)
        {
            this.ip = ip;
            this.porta = porta;
            this.usuario = usuario;
            this.senha = senha;
            this.caminhoBanco = caminhoBanco;
        }
    }
}
