/*
 * Keeps two process-wide, lazily built NHibernate session factories for Firebird: one for the
 * local database and one for the concentrator database, each loaded with the mappings from its own
 * assembly. AtualizarConfiguracao must supply the connection data before the first session is
 * requested. Calling it later only replaces the stored data and leaves factories that already
 * exist unchanged. CriarSessoes builds both factories together on first use. AbrirSessao and
 * AbrirSessaoConcentrador open a new session on each call and report a build failure as
 * ValidacaoException.
 */
using FirebirdSql.Data.FirebirdClient;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using ElneRia.Classes.Concentracao;
using ElneRia.Excecoes;
using ElneRia.Persistencia.Mapeamentos;
using ElneRia.Utils;
using NHibernate;

namespace ElneRia.Persistencia
{
    public class SessaoFactory
    {
        private static ISessionFactory sessao;
        private static ISessionFactory sessaoConcentrador;
        private static ConfiguracaoConcentracao dadosConcentracao;

        public static void AtualizarConfiguracao(ConfiguracaoConcentracao configuracaoConexao)
        {
            dadosConcentracao = configuracaoConexao;
        }

        public static ISessionFactory GetSessao()
        {
            if (sessao == null)
            {
                // A null factory rebuilds both factories, so a failed build is retried on every
                // later request.
                CriarSessoes();
            }
            return sessao;
        }

        public static ISessionFactory GetSessaoConcentrador()
        {
            if (sessaoConcentrador == null)
            {
                CriarSessoes();
            }
            return sessaoConcentrador;
        }

        public static void CriarSessoes()
        {
            try
            {
                // This exception is caught just below and logged; callers only see it as
                // AbrirSessao's failure message.
                if (dadosConcentracao == null)
                    throw new ValidacaoException("Configuração de conexão não definida!");

                sessao = Fluently.Configure().Database(GetConfiguracaoBd(dadosConcentracao.conexaoLocal)).Mappings(p => { p.FluentMappings.AddFromAssemblyOf<TransacaoMap>(); }).BuildSessionFactory();
                sessaoConcentrador = Fluently.Configure().Database(GetConfiguracaoBd(dadosConcentracao.conexaoConcentrador)).Mappings(p => { p.FluentMappings.AddFromAssemblyOf<TransacaoConcentradorMap>(); }).BuildSessionFactory();
            }
            catch (System.Exception ex)
            {
                IDLog.GravarLog(string.Format("Falha na criação de sessões. {0}", ex));
                // Only the local factory is reset here, and a null local factory makes AbrirSessao
                // throw.
                sessao = null;
            }
        }

        public static FirebirdConfiguration GetConfiguracaoBd(DadosConexaoBD dadosConexao)
        {
            var fb = new FbConnectionStringBuilder()
            {
                Database = dadosConexao.caminhoBanco,
                UserID = dadosConexao.usuario,
                Password = dadosConexao.senha,
                Port = dadosConexao.porta,
                DataSource = dadosConexao.ip,
                Charset = "UTF8",
                Dialect = 3,
                ServerType = FbServerType.Default
            };

            // Connection details come from the given DadosConexaoBD, while the UTF8 charset,
            // dialect 3 and batches of up to 100 statements are fixed for both databases.
            return new FirebirdConfiguration().ConnectionString(fb.ConnectionString).AdoNetBatchSize(100);
        }

        public static ISession AbrirSessao()
        {
            if (GetSessao() == null)
                throw new ValidacaoException("Falha na criação da sessão!");

            return GetSessao().OpenSession();
        }

        public static ISession AbrirSessaoConcentrador()
        {
            if (GetSessaoConcentrador() == null)
                throw new ValidacaoException("Falha na criação da sessão!");

            return GetSessaoConcentrador().OpenSession();
        }
    }
}
