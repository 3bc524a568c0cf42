/*
 * Checks RealizarConcentracao, which copies fiscal movement from a local Firebird database into a
 * concentrator database and returns JSON with the resulting dates. CriarBanco makes a fresh
 * database file from a schema script, Sessoes opens NHibernate over it, PopularBancoLocal seeds
 * the local side, and Json builds the configuration that Manager reads. The main test runs the
 * copy twice and checks the copied rows, the chained hashes kept in Parametro and the flags
 * written back on the local rows. ControlarDatas traces the date bookkeeping of DadosConcentracao
 * on its own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using ElneRia.Classes.Concentracao;
using ElneRia.Persistencia;
using ElneRia.Persistencia.Entidades.Concentrador;
using ElneRia.Persistencia.Entidades.Pdv;
using ElneRia.Persistencia.Mapeamentos;
using ElneRia.Utils;
using FirebirdSql.Data.FirebirdClient;
using FluentNHibernate.Cfg;
using NHibernate;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ElneRia.Tests
{
    /// <summary>
    /// RealizarConcentracao against two Firebird databases made here from the schema scripts
    /// (002_ElneRia/src/Banco), on the server verificar.sh starts; SYSDBA's password comes from
    /// ISC_PASSWORD.
    /// </summary>
    public class ConcentracaoTests
    {
        /// <summary>
        /// The schema scripts, resolved from the test binaries' folder.
        /// </summary>
        static readonly string Banco = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/Banco");

        static DadosConexaoBD CriarBanco(string script)
        {
            // Straight in the temp folder, where the server's own user may create files.
            var arquivo = Path.Combine(Path.GetTempPath(), $"elneria_{Path.GetRandomFileName()}_{script.Replace(".sql", ".fdb")}");
            var dados = new DadosConexaoBD("127.0.0.1", 3050, "SYSDBA", Environment.GetEnvironmentVariable("ISC_PASSWORD"), arquivo);
            var conexao = new FbConnectionStringBuilder { Database = dados.caminhoBanco, DataSource = dados.ip, Port = dados.porta, UserID = dados.usuario, Password = dados.senha, Charset = "WIN1252" }.ConnectionString;
            // Page size 8192, with forced writes and overwrite both off. Because overwrite is off,
            // an existing file at this path would make the call fail, and the random name prevents
            // that.
            FbConnection.CreateDatabase(conexao, 8192, false, false);
            using (var fb = new FbConnection(conexao))
            {
                fb.Open();
                // The script is split at every ';'. Lines that start with "--" in the first column
                // are dropped, and statements left blank are skipped. Each remaining statement
                // runs on its own.
                foreach (var comando in File.ReadAllText(Path.Combine(Banco, script)).Split(';').Select(c => string.Join("\n", c.Split('\n').Where(l => !l.StartsWith("--")))).Where(c => c.Trim().Length > 0))
                    new FbCommand(comando, fb).ExecuteNonQuery();
            }
            return dados;
        }

        static ISessionFactory Sessoes(DadosConexaoBD dados)
        {
            // Builds a new factory on every call, with all fluent maps from TransacaoMap's
            // assembly. Both the local and the concentrator entities are queried through these
            // maps.
            return Fluently.Configure().Database(SessaoFactory.GetConfiguracaoBd(dados)).Mappings(p => p.FluentMappings.AddFromAssemblyOf<TransacaoMap>()).BuildSessionFactory();
        }

        static string Json(DadosConexaoBD local, DadosConexaoBD concentrador)
        {
            // numeroEcf and serieEcf feed the ECF record whose md5 the test checks later. The
            // whole configuration reaches Manager as JSON text.
            return JObject.FromObject(new ConfiguracaoConcentracao(local, concentrador) { numeroEcf = "1", serieEcf = "BE0123456789", ativarLog = true }).ToString();
        }

        static void PopularBancoLocal(ISession sessao)
        {
            // Transaction 1 (CF, 10/12 09:30) and transaction 2 (CN, 11/12 15:45) are the earliest
            // and latest movements, and the returned dates must match them. Only the first carries
            // ccf.
            sessao.Save(new Transacao { id = 1, numeroSequencialEcf = 1, tipoDocumento = "CF", dataEmissao = new DateTime(2026, 12, 10), horaEmissao = "09:30:00", mfAdicional = "A", versaoSoftwareBasico = "01.00.01", coo = 10, ccf = 5, concentrado = "N", md5 = "T1" });
            sessao.Save(new Transacao { id = 2, numeroSequencialEcf = 1, tipoDocumento = "CN", dataEmissao = new DateTime(2026, 12, 11), horaEmissao = "15:45:00", mfAdicional = "B", versaoSoftwareBasico = "01.00.01", coo = 11, concentrado = "N", md5 = "T2" });

            // The cupom and its item, payment and cheque belong to transaction 1, and each child
            // points back at the cupom through its own field.
            var cupom = new Cupom { transacaoId = 1, ccf = "5", cupomFechado = "S", valorProdutos = 30m, valorTotal = 30m, md5 = "C1", itens = new List<CupomItem>(), financeiro = new List<CupomPagamento>(), cheques = new List<CupomDadosCheque>() };
            cupom.itens.Add(new CupomItem { cupom = cupom, ordem = 1, referencia = "001", descricao = "PRODUTO", quantidade = 3m, valorUnitario = 10m, md5 = "I1" });
            cupom.financeiro.Add(new CupomPagamento { cupom = cupom, parcela = 1, formaPagamentoId = 2, valor = 30m, vencimento = new DateTime(2026, 12, 10), md5 = "P1" });
            cupom.cheques.Add(new CupomDadosCheque { cupom = cupom, parcela = 1, banco = "001", agencia = "1234", conta = "56789", numero = "000123", valor = 30m, dataEmissao = new DateTime(2026, 12, 10), bomPara = new DateTime(2027, 1, 10), emitenteNome = "CLIENTE" });
            sessao.Save(cupom);

            // The mapa md5 M1 and the aliquota md5 A1 each start their own hash chain in the
            // concentrator.
            var mapa = new MapaResumo { transacaoId = 1, crz = 7, totalBruto = 30m, reducaoDataEmissao = new DateTime(2026, 12, 10), md5 = "M1", mapaResumoAliquotas = new List<MapaResumoAliquotas>() };
            mapa.mapaResumoAliquotas.Add(new MapaResumoAliquotas { mapaResumo = mapa, indiceAliquota = 1, aliquota = 18m, baseCalculo = 30m, imposto = 5.4m, md5 = "A1", iss = "N" });
            sessao.Save(mapa);

            sessao.Save(new CupomNaoFiscal { transacaoId = 2, totalizadorIndice = 1, totalizadorDescricao = "SUPRIMENTO", valorTotal = 50m, cheques = new List<CupomNaoFiscalDadosCheque>() });
            sessao.Save(new MovimentoCaixa { transacaoId = 2, operador = "1", operacao = "S", valor = 50m, sequenciaDiaria = 1 });
            sessao.Save(new TransacaoPagamento { transacaoId = 2, parcela = 1, formaPagamentoId = 1, valor = 50m, vencimento = new DateTime(2026, 12, 11), md5 = "P2" });

            // Two records of type 2 and one of type 3. All three rows are copied, but only R3 ends
            // up in a chain checked here, because the type 2 parameter is tampered with before the
            // run.
            sessao.Save(new RegistroMD5 { tipoRegistro = 2, chaveTabela = "10.12.2026", md5 = "R2", numeroSequencialEcf = 1 });
            sessao.Save(new RegistroMD5 { tipoRegistro = 3, chaveTabela = "10.12.2026", md5 = "R3", numeroSequencialEcf = 1 });
            sessao.Save(new RegistroMD5 { tipoRegistro = 2, chaveTabela = "11.12.2026", md5 = "R4", numeroSequencialEcf = 1 });

            // transacaoId 100 matches no seeded Transacao, yet the note must still be copied with
            // its item and payment and then flagged.
            var nota = new NotaManual { transacaoId = 100, numeroSequencialEcf = 1, modelo = 2, serie = "D", numero = 55, dataEmissao = new DateTime(2026, 12, 11), dataMovimento = new DateTime(2026, 12, 11, 10, 0, 0), valorTotal = 20m, concentrado = "N", md5 = "N1", itens = new List<NotaManualItem>(), financeiro = new List<NotaManualPagamento>() };
            nota.itens.Add(new NotaManualItem { nota = nota, ordem = 1, referencia = "002", descricao = "SERVICO", quantidade = 1m, valorUnitario = 20m, md5 = "NI1" });
            nota.financeiro.Add(new NotaManualPagamento { nota = nota, parcela = 1, valor = 20m, vencimento = new DateTime(2026, 12, 11) });
            sessao.Save(nota);
            // Sends the pending inserts before the caller disposes the session.
            sessao.Flush();
        }

        static string Cadeia(IEnumerable<string> md5s)
        {
            // Each step hashes the running value joined to the next md5. One entry gives
            // GerarHashMD5("M1"); two give GerarHashMD5(GerarHashMD5(a) + b).
            return md5s.Aggregate(string.Empty, (total, md5) => Funcoes.GerarHashMD5(total + md5));
        }

        [Fact]
        public void RealizarConcentracao()
        {
            // pt-BR makes the returned dates read dd/MM/yyyy HH:mm:ss, which the asserts compare
            // as text.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            var manager = new Manager();
            var local = CriarBanco("local.sql");
            var concentrador = CriarBanco("concentrador.sql");

            // The same database with a bad password must fail with the session message before
            // anything is seeded.
            var errada = new DadosConexaoBD(local.ip, local.porta, local.usuario, "senha errada", local.caminhoBanco);
            var falha = Ambiente.Json(manager.RealizarConcentracao(Json(errada, concentrador)));
            Assert.Equal(0, (int)falha["valido"]);
            Assert.Equal("Falha na criação da sessão!", (string)falha["mensagem"]);

            using (var sessao = Sessoes(local).OpenSession())
                PopularBancoLocal(sessao);
            using (var sessao = Sessoes(concentrador).OpenSession())
            {
                // The hash of type 2 no longer matches its table, so it must stay as it is.
                var adulterado = new Parametro { codigo = 286 };
                adulterado.SetValor("ADULTERADO");
                sessao.Save(adulterado);
                sessao.Flush();
            }

            var resposta = Ambiente.Json(manager.RealizarConcentracao(Json(local, concentrador)));
            Assert.True(1 == (int)resposta["valido"], (string)resposta["mensagem"]);
            Assert.True((bool)resposta["dadosConcentracao"]["realizouConcentracao"]);
            // The first movement and the previous-day stock time both come from transaction 1
            // (10/12 09:30). The last stock update comes from transaction 2 on the next day (11/12
            // 15:45).
            Assert.Equal("10/12/2026 09:30:00", (string)resposta["dadosConcentracao"]["dataHoraPrimeiraMovimentacao"]);
            Assert.Equal("11/12/2026 15:45:00", (string)resposta["dadosConcentracao"]["dataHoraUltimaAtualizacaoEstoque"]);
            Assert.Equal("10/12/2026 09:30:00", (string)resposta["dadosConcentracao"]["dataHoraUltimaAtualizacaoEstoqueDiaAnterior"]);

            using (var sessao = Sessoes(concentrador).OpenSession())
            {
                var transacoes = sessao.Query<TransacaoConcentrador>().OrderBy(t => t.id).ToList();
                Assert.Equal(new[] { "A", "B" }, transacoes.Select(t => t.mfAdicional));
                Assert.All(transacoes, t => Assert.Equal("01.00.01", t.versaoSoftwareBasico));
                var cupom = sessao.Query<CupomConcentrador>().Single();
                Assert.Equal(1, cupom.itens.Count);
                Assert.Equal(1, cupom.financeiro.Count);
                Assert.Equal("000123", cupom.cheques.Single().numero);
                Assert.Equal("SUPRIMENTO", sessao.Query<CupomNaoFiscalConcentrador>().Single().totalizadorDescricao);
                Assert.Equal(50m, sessao.Query<MovimentoCaixaConcentrador>().Single().valor);
                // The concentrator must hold two payment rows.
                Assert.Equal(2, sessao.Query<TransacaoPagamentoConcentrador>().Count());
                Assert.Equal("N", sessao.Query<MapaResumoAliquotasConcentrador>().Single().iss);
                // All three RegistroMD5 rows are copied, whatever their type.
                Assert.Equal(3, sessao.Query<RegistroMD5Concentrador>().Count());
                var nota = sessao.Query<NotaManualConcentrador>().Single();
                Assert.Equal(1, nota.itens.Count);
                Assert.Equal(1, nota.financeiro.Count);

                var ecf = sessao.Query<RegistroECFConcentrador>().Single();
                // The ECF md5 hashes numeroEcf followed by serieEcf from the configuration: "1" +
                // "BE0123456789".
                Assert.Equal(Funcoes.GerarHashMD5("1BE0123456789"), ecf.md5);
                var parametros = sessao.Query<Parametro>().ToList().ToDictionary(p => p.codigo, p => p.GetValor());
                // Each parameter holds a Cadeia chain over one kind of record. 286 keeps the
                // tampered value rather than a chain of R2 and R4, while the type 3 chain at 287
                // is still written.
                Assert.Equal(Cadeia(new[] { ecf.md5 }), parametros[296]);
                Assert.Equal(Cadeia(new[] { "M1" }), parametros[290]);
                Assert.Equal(Cadeia(new[] { "A1" }), parametros[291]);
                Assert.Equal(Cadeia(new[] { "N1" }), parametros[283]);
                Assert.Equal("ADULTERADO", parametros[286]);
                Assert.Equal(Cadeia(new[] { "R3" }), parametros[287]);
            }

            using (var sessao = Sessoes(local).OpenSession())
            {
                // Every copied local transaction, and the note, must be flagged "S".
                Assert.All(sessao.Query<Transacao>().ToList(), t => Assert.Equal("S", t.concentrado));
                Assert.Equal("S", sessao.Query<NotaManual>().Single().concentrado);
            }

            // With everything flagged, the second run is still valid but reports no concentration
            // and adds no transaction or ECF record.
            var segunda = Ambiente.Json(manager.RealizarConcentracao(Json(local, concentrador)));
            Assert.Equal(1, (int)segunda["valido"]);
            Assert.False((bool)segunda["dadosConcentracao"]["realizouConcentracao"]);
            using (var sessao = Sessoes(concentrador).OpenSession())
            {
                Assert.Equal(2, sessao.Query<TransacaoConcentrador>().Count());
                Assert.Equal(1, sessao.Query<RegistroECFConcentrador>().Count());
            }
        }

        [Fact]
        public void ControlarDatas()
        {
            var dados = new DadosConcentracao(new DateTime(2026, 12, 9, 18, 0, 0), DateTime.MinValue);
            // A time on the same day as the starting 18:00 leaves the previous-day value at
            // MinValue.
            dados.ControlarDatas(new DateTime(2026, 12, 9, 20, 0, 0));
            Assert.Equal(DateTime.MinValue, dados.estoqueUltimaAtualizacaoDiaAnterior);
            // Moving to 10/12 08:00 makes that the latest update and shifts the earlier latest,
            // 09/12 20:00, into the previous-day value.
            dados.ControlarDatas(new DateTime(2026, 12, 10, 8, 0, 0));
            Assert.Equal(new DateTime(2026, 12, 9, 20, 0, 0), dados.estoqueUltimaAtualizacaoDiaAnterior);
            Assert.Equal(new DateTime(2026, 12, 10, 8, 0, 0), dados.estoqueUltimaAtualizacao);
            // A later time on the previous day, 21:00, replaces 20:00. After that, 10/12 07:00 and
            // 01/12 07:00 leave it as is, and 01/12 only moves the oldest movement back.
            dados.ControlarDatas(new DateTime(2026, 12, 9, 21, 0, 0));
            Assert.Equal(new DateTime(2026, 12, 9, 21, 0, 0), dados.estoqueUltimaAtualizacaoDiaAnterior);
            dados.ControlarDatas(new DateTime(2026, 12, 10, 7, 0, 0));
            dados.ControlarDatas(new DateTime(2026, 12, 1, 7, 0, 0));
            Assert.Equal(new DateTime(2026, 12, 1, 7, 0, 0), dados.dataHoraMovimentacaoMaisAntiga);
            Assert.Equal(new DateTime(2026, 12, 9, 21, 0, 0), dados.estoqueUltimaAtualizacaoDiaAnterior);
            Assert.True(dados.realizouConcentracao);
        }
    }
}
