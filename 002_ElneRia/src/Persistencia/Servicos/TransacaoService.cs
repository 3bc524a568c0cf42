/*
 * Copies PDV transactions and manual notes into the concentrator database. For each transaction it
 * builds one ConcentracaoDTO, filling it with the transaction plus its related records, writes it
 * through DaoConcentracao and then marks the transaction as concentrated. Manual notes go through
 * the same steps afterwards. Every emission date is passed to a DadosConcentracao, which starts
 * from two stock date parameters and is returned at the end. Finally the ECF given by number and
 * series is registered if unknown, and the stored chained MD5 of all ECFs may be refreshed.
 */
using ElneRia.Classes.Concentracao;
using ElneRia.Persistencia.Daos;
using ElneRia.Persistencia.Entidades.Concentrador;
using ElneRia.Persistencia.Entidades.Pdv;
using ElneRia.Utils;
using System;
using System.Collections.Generic;

namespace ElneRia.Persistencia.Servicos
{
    public class TransacaoService
    {
        /// <summary>
        /// Supplies the transactions that DaoTransacao reports as not yet concentrated, which is
        /// the list ConcentrarTransacoes expects.
        /// </summary>
        public List<Transacao> Listar()
        {
            return new DaoTransacao().ListarNaoConcentradas();
        }

        /// <summary>
        /// Both lists must be non-null because they are iterated directly. numeroECF must parse as
        /// an int whenever the ECF is not yet registered.
        /// </summary>
        public DadosConcentracao ConcentrarTransacoes(List<Transacao> transacoes, List<NotaManual> notas, string numeroECF,string serieECF)
        {
            // Loaded before any transaction so that ControlarDatas works against the stored date
            // range.
            DadosConcentracao dadosConcentracao = CarregarDadosEstoque();
            foreach (Transacao trans in transacoes)
            {
                // Each transaction has its own try, so a failure is logged and the loop moves on
                // to the next one. Because the mark in AtualizarTransacaoConcentrada comes after
                // ConcentrarMovimentacao, a transaction whose write failed stays unmarked and is
                // listed again next time.
                try
                {
                    IDLog.logAtivo = true;
                    ConcentracaoDTO concentracaoDTO = new ConcentracaoDTO();
                    // One DTO holds exactly one transaction and its related records, so each write
                    // covers a single transaction.
                    concentracaoDTO.transacoes.Add(new TransacaoConcentrador(trans));
                    // Every Adicionar method swallows InexistenteException, so a missing related
                    // record only leaves its list in the DTO empty instead of aborting the
                    // transaction.
                    AdicionarCupom(concentracaoDTO, trans);
                    AdicionarMovimento(concentracaoDTO, trans);
                    AdicionarTransacaoFinanceiro(concentracaoDTO, trans);
                    AdicionarCupomNaoFiscal(concentracaoDTO, trans);
                    AdicionarMapaResumo(concentracaoDTO, trans);
                    AdicionarRegistroMD5(concentracaoDTO, trans);
                    DaoConcentracao daoConcentracao = new DaoConcentracao();
                    daoConcentracao.ConcentrarMovimentacao(concentracaoDTO);
                    daoConcentracao.AtualizarTransacaoConcentrada(trans);
                    // The date is recorded only after the transaction was written and marked.
                    dadosConcentracao.ControlarDatas(trans.ObterDataHoraEmissao());
                }
                catch (Exception ex)
                {
                    IDLog.logAtivo = true;
                    // Only the exception message is logged; the transaction that failed is not
                    // identified in the text.
                    IDLog.GravarLog(string.Format("Ocorreu um erro {0}",ex.Message));
                }
            }
            // This loop has no try, so an exception from one note leaves the method and skips the
            // remaining notes and the ECF step.
            foreach (NotaManual nota in notas)
            {
                ConcentracaoDTO concentracaoDTO = new ConcentracaoDTO();
                concentracaoDTO.notasManuais.Add(new NotaManualConcentrador(nota));
                var daoConcentracaoNota = new DaoConcentracao();
                daoConcentracaoNota.ConcentrarNotaManual(concentracaoDTO);
                daoConcentracaoNota.AtualizarNotaManualConcentrada(nota);
                dadosConcentracao.ControlarDatas(nota.ObterDataHoraEmissao());
            }
            DaoRegistroECFConcentrador daoRegECF = new DaoRegistroECFConcentrador();
            RegistroECFConcentrador registroECF = daoRegECF.ObterECF(numeroECF, serieECF);
            if (registroECF == null)
            {
                // The int and the hash use different forms of the number: for "001" the record
                // stores 1 while the hash is taken over "001" followed by the series.
                registroECF = new RegistroECFConcentrador(int.Parse(numeroECF),serieECF,Funcoes.GerarHashMD5(numeroECF+serieECF));
                Parametro parametro = new DaoParametro().ObterParametroConcentrador(Constantes.PARAMETRO_MD5_EN0680);
                // The stored parameter is compared with the chain computed before the new ECF is
                // saved. Only when they already matched is the chain recomputed afterwards, now
                // including the new ECF, and stored; a stored value that differed is left as it
                // was.
                bool atualizarMD5 = parametro.GetValor() == ObterMD5ECFS();
                daoRegECF.SalvarConcentrador(registroECF);
                if (atualizarMD5)
                {
                    parametro.SetValor(ObterMD5ECFS());
                    new DaoParametro().SalvarConcentrador(parametro);
                }
            }
            dadosConcentracao.AtualizarDatasRetorno();
            return dadosConcentracao;
        }

        /// <summary>
        /// Chains the hashes in list order: with ECF hashes m1 and m2 the result is the MD5 of (MD5
        /// of m1) followed by m2. The result therefore depends on the order ListarMD5 returns. With
        /// no ECFs the starting value comes back unchanged.
        /// </summary>
        private String ObterMD5ECFS()
        {
            List<RegistroECFConcentrador> ecfs = new DaoRegistroECFConcentrador().ListarMD5();
            String md5 = string.Empty;
            foreach (RegistroECFConcentrador registroECF in ecfs)
            {
                md5 = Funcoes.GerarHashMD5(md5 + registroECF.md5);
            }
            return md5;
        }

        private DadosConcentracao CarregarDadosEstoque()
        {
            ParametroService daoParametro = new ParametroService();
            // A missing or unparsable value leaves the date at DateTime.MinValue, since TryParse's
            // result is not checked.
            DateTime.TryParse(daoParametro.ObterValor(Constantes.PARAMETRO_ESTOQUE_DATA_HORA_ULTIMA_ALTERACAO), out DateTime dataInicial);
            DateTime.TryParse(daoParametro.ObterValor(Constantes.PARAMETRO_ESTOQUE_DATA_HORA_ULTIMA_ALTERACAO_DIA_ANTERIOR), out DateTime dataFinal);
            return new DadosConcentracao(dataInicial, dataFinal);
        }

        private void AdicionarCupom(ConcentracaoDTO concentracaoDTO, Transacao transacao)
        {
            try
            {
                // Only transactions for which TipoCupom is true carry a fiscal coupon; the others
                // supply a non-fiscal coupon and payment records instead.
                if (transacao.TipoCupom())
                {
                    concentracaoDTO.cupons.Add(new CupomConcentrador(transacao.numeroSequencialEcf, ObterCupom(transacao.id)));
                }
            }
            catch (Excecoes.InexistenteException)
            {
            }
        }

        private void AdicionarCupomNaoFiscal(ConcentracaoDTO concentracaoDTO, Transacao transacao)
        {
            try
            {
                if (!transacao.TipoCupom())
                {
                    var cnf = new DaoCupomNaoFiscal().Obter(transacao.id);
                    // Besides the exception, a null result is also treated as "no record" and adds
                    // nothing.
                    if(cnf != null)
                    {
                        concentracaoDTO.cuponsNaoFiscais.Add(new CupomNaoFiscalConcentrador(transacao.numeroSequencialEcf, cnf));
                    }
                }
            }
            catch (Excecoes.InexistenteException)
            {
            }
        }

        private void AdicionarMovimento(ConcentracaoDTO concentracaoDTO, Transacao transacao)
        {
            try
            {
                // A cash movement is looked up for every transaction, whatever its type.
                concentracaoDTO.movimentos.Add(new MovimentoCaixaConcentrador(transacao.numeroSequencialEcf, ObterMovimento(transacao.id)));
            }
            catch (Excecoes.InexistenteException)
            {
            }
        }

        private void AdicionarTransacaoFinanceiro(ConcentracaoDTO concentracaoDTO, Transacao transacao)
        {
            try
            {
                if (!transacao.TipoCupom())
                {
                    // Each payment of the transaction becomes its own entry, tagged with the
                    // transaction's ECF sequential number.
                    var financeiros = new DaoTransacaoPagamento().ObterPagamentos(transacao.id);
                    foreach (TransacaoPagamento financeiro in financeiros)
                    {
                        concentracaoDTO.transacoesFinanceiro.Add(new TransacaoPagamentoConcentrador(transacao.numeroSequencialEcf, financeiro));
                    }
                }
            }
            catch (Excecoes.InexistenteException)
            {
            }
        }

        private void AdicionarMapaResumo(ConcentracaoDTO concentracaoDTO, Transacao transacao)
        {
            try
            {
                concentracaoDTO.mapasResumo.Add(new MapaResumoConcentrador(transacao.numeroSequencialEcf, ObterMapaResumo(transacao.id)));
            }
            catch (Excecoes.InexistenteException)
            {
            }
        }

        private void AdicionarRegistroMD5(ConcentracaoDTO concentracaoDTO, Transacao transacao)
        {
            try
            {
                // MD5 records are chosen by the transaction's emission date, not its id, and a
                // null list is replaced by an empty one so the loop simply does nothing.
                var registrosMD5 = ObterRegistrosMD5(transacao.dataEmissao) ?? new List<RegistroMD5>();
                foreach (RegistroMD5 registroMD5 in registrosMD5)
                {
                        concentracaoDTO.registrosMD5.Add(new RegistroMD5Concentrador(registroMD5));
                 }
             }
            catch (Excecoes.InexistenteException)
            {
            }
        }

        /// <summary>
        /// These lookups create a new DAO on every call and key on the transaction id; the
        /// Adicionar callers rely on InexistenteException for a missing record.
        /// </summary>
        private Cupom ObterCupom(int numeroTransacao)
        {
            return new DaoCupom().Obter(numeroTransacao);
        }

        private MovimentoCaixa ObterMovimento(int numeroTransacao)
        {
            return new DaoMovimentoCaixa().Obter(numeroTransacao);
        }

        private MapaResumo ObterMapaResumo(int numeroTransacao)
        {
            return new DaoMapaResumo().Obter(numeroTransacao);
        }

        private List<RegistroMD5> ObterRegistrosMD5(DateTime dataTransacao)
        {
            return new DaoRegistroMD5().Listar(dataTransacao);
        }
    }
}
