/*
 * Copies point-of-sale movement and manual notes into the concentrator database and keeps a set of
 * stored hash parameters in step with the concentrated tables. ConcentrarMovimentacao and
 * ConcentrarNotaManual save every record of a ConcentracaoDTO with SaveOrUpdate inside one
 * concentrator transaction and run the Atualizar checks as they go. After committing, they
 * recompute the chained hash with the matching Obter method for each check that returned true and
 * store it through DaoParametro. Each chained hash folds the md5 column of every listed row into
 * one value. AtualizarTransacaoConcentrada and AtualizarNotaManualConcentrada flag a source row as
 * concentrated in the session from AbrirSessao.
 */
using ElneRia.Classes.Concentracao;
using ElneRia.Persistencia.Entidades.Concentrador;
using ElneRia.Persistencia.Entidades.Pdv;
using ElneRia.Utils;
using System;
using System.Collections.Generic;

namespace ElneRia.Persistencia.Daos
{
    public class DaoConcentracao
    {
        /// <summary>
        /// Saves transacoes, cupons, movimentos, transacoesFinanceiro, cuponsNaoFiscais,
        /// mapasResumo and registrosMD5, in that order, within one transaction. A failing save
        /// therefore rolls back every record of the call.
        /// </summary>
        public void ConcentrarMovimentacao(ConcentracaoDTO concentracaoDTO)
        {
            using (var sessao = SessaoFactory.AbrirSessaoConcentrador())
            {

                using (var transacao = sessao.BeginTransaction())
                {
                    try
                    {
                        // Both flags stay false unless the mapasResumo loop runs, so an empty
                        // mapasResumo leaves those two parameters untouched.
                        bool encontrouAlteracaoMD5MapaResumo = false;
                        bool encontrouAlteracaoMD5MapaResumoAliquotas = false;
                        // Keyed by tipoRegistro, holding one check result per record type.
                        var encontrouAlteracaoMD5 = new Dictionary<int, bool>();

                        foreach (var registro in concentracaoDTO.transacoes)
                        {
                            sessao.SaveOrUpdate(registro);                            
                        }

                        foreach (var registro in concentracaoDTO.cupons)
                        {
                            sessao.SaveOrUpdate(registro);                            
                        }

                        foreach (var registro in concentracaoDTO.movimentos)
                        {
                            sessao.SaveOrUpdate(registro);                            
                        }

                        foreach (var registro in concentracaoDTO.transacoesFinanceiro)
                        {
                            sessao.SaveOrUpdate(registro);                            
                        }

                        foreach (var registro in concentracaoDTO.cuponsNaoFiscais)
                        {
                            sessao.SaveOrUpdate(registro);                            
                        }

                        foreach (var registro in concentracaoDTO.mapasResumo)
                        {
                            sessao.SaveOrUpdate(registro);
                            // Both flags are overwritten on every pass, so only the checks after
                            // the last summary map decide the later rewrite. Each check returns
                            // true when the stored parameter equals a hash freshly recomputed from
                            // the listed rows.
                            encontrouAlteracaoMD5MapaResumo = AtualizarMD5MapaResumo();
                            encontrouAlteracaoMD5MapaResumoAliquotas = AtualizarMD5MapaResumoAliquotas();
                        }

                        // Each record type keeps its own result, so the block below rewrites the
                        // hash only of the types whose check passed.
                        foreach (var registro in concentracaoDTO.registrosMD5)
                        {
                            sessao.SaveOrUpdate(registro);
                            // A type that appears twice keeps the result of its last check.
                            // Setting the key here also guarantees that every type looked up in
                            // the later loop is present.
                            encontrouAlteracaoMD5[registro.tipoRegistro] = AtualizarMD5ParametrosConcentrador(registro.tipoRegistro);
                        }

                        // The hash parameters are written only after this commit, each through
                        // DaoParametro in its own session and transaction.
                        transacao.Commit();

                        // Runs when the check found the stored hash equal to the recomputed one.
                        // The hash is then recomputed once more and stored.
                        if (encontrouAlteracaoMD5MapaResumo)
                        {
                            var md5 = new DaoParametro().ObterParametroConcentrador(Constantes.PARAMETRO_MD5_EN0658);
                            md5.SetValor(ObterMD5MapaResumo());
                            new DaoParametro().SalvarConcentrador(md5);
                        }
                        if (encontrouAlteracaoMD5MapaResumoAliquotas)
                        {
                            var md5 = new DaoParametro().ObterParametroConcentrador(Constantes.PARAMETRO_MD5_EN0659);
                            md5.SetValor(ObterMD5MapaResumoAliquotas());
                            new DaoParametro().SalvarConcentrador(md5);
                        }
                        // ContainsValue(true) is false for an empty dictionary, so an empty
                        // registrosMD5 means no per-type rewrite.
                        if (encontrouAlteracaoMD5.ContainsValue(true))
                        {

                            // Walks the DTO list rather than the dictionary, so a type listed
                            // twice has its parameter recomputed and saved twice.
                            foreach (var registro in concentracaoDTO.registrosMD5)
                            {
                                if (!encontrouAlteracaoMD5[registro.tipoRegistro])
                                    continue;

                                // Any type outside the five mapped ones yields 0, so the lookup
                                // and save then use parameter code 0.
                                var codigoParametroMd5 = ObterCodigoParametroMD5(registro.tipoRegistro);

                                var md5 = new DaoParametro().ObterParametroConcentrador(codigoParametroMd5);
                                md5.SetValor(ObterMd5Tabela(registro.tipoRegistro));
                                new DaoParametro().SalvarConcentrador(md5);

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A hash failure comes after the commit, with nothing left to roll back.
                        if (transacao.IsActive)
                            transacao.Rollback();
                        // Throws the inner exception when there is one, otherwise the caught
                        // exception.
                        throw ex.InnerException ?? ex;
                    }
                }
            }
        }
        /// <summary>
        /// Sets concentrado and concentradoAposAtualizacao to FLAG_SIM and saves the row in its own
        /// transaction, using the session from AbrirSessao rather than the concentrator session.
        /// Once committed, DaoTransacao.ListarNaoConcentradas no longer returns the row.
        /// </summary>
        public void AtualizarTransacaoConcentrada(Transacao transacao)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                using (var transacaoNHibernate = sessao.BeginTransaction())
                {
                    try
                    {
                        transacao.concentrado = Constantes.FLAG_SIM;
                        transacao.concentradoAposAtualizacao = Constantes.FLAG_SIM;
                        sessao.SaveOrUpdate(transacao);
                        transacaoNHibernate.Commit();
                    }
                    catch (Exception ex)
                    {
                        transacaoNHibernate.Rollback();
                        throw ex.InnerException ?? ex;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the stored parameter value equals the freshly chained hash. A
        /// missing parameter reads as an empty string, which matches only when the summary map list
        /// is empty.
        /// </summary>
        public bool AtualizarMD5MapaResumo()
        {
            var md5MapaResumo = new DaoParametro().ObterParametroConcentrador(Constantes.PARAMETRO_MD5_EN0658); // 290 MD5 Mapa Resumo
            if (md5MapaResumo.GetValor() == ObterMD5MapaResumo())
                return true;
            else
                return false;
        }
        /// <summary>
        /// Chains the md5 of each row in list order, starting from an empty string. Each step
        /// hashes the running value plus the row's md5, so rows a then b give MD5(MD5(a) + b).
        /// Reordering the rows changes the result, and no rows give an empty string.
        /// </summary>
        public string ObterMD5MapaResumo()
        {
            var mapasResumos = new DaoMapaResumoConcentrador().Listar();
            string md5Total = string.Empty;
            foreach (var mapaResumo in mapasResumos)
            {
                md5Total = Funcoes.GerarHashMD5(md5Total + mapaResumo.md5);
            }

            return md5Total;
        }


        /// <summary>
        /// Unlike the summary map checks, a blank stored value also returns true, so a type whose
        /// parameter was never filled gets it written after the commit. Otherwise, true means the
        /// stored value equals the recomputed chain.
        /// </summary>
        public bool AtualizarMD5ParametrosConcentrador(int tipoRegistro)
        {
            var codigoParametroMd5 = ObterCodigoParametroMD5(tipoRegistro);

            var md5 = new DaoParametro().ObterParametroConcentrador(codigoParametroMd5);
            var md5Tabela = ObterMd5Tabela(tipoRegistro);
            if (string.IsNullOrWhiteSpace(md5.GetValor()))
                return true;

            if (md5Tabela == md5.GetValor())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Uses the same chaining as ObterMD5MapaResumo, over the rows that
        /// DaoMD5TabelaConcentrador returns for one tipoRegistro.
        /// </summary>
        public string ObterMd5Tabela(int tipoRegistro)
        {
            var md5Tabelas = new DaoMD5TabelaConcentrador().ObterMD5TabelaTipo(tipoRegistro);
            string md5Total = string.Empty;
            foreach (var md5Tabela in md5Tabelas)
            {
                md5Total = Funcoes.GerarHashMD5(md5Total + md5Tabela.md5);
            }

            return md5Total;
        }

        /// <summary>
        /// Maps a record type to the code of the parameter that stores its chained hash.
        /// </summary>
        private int ObterCodigoParametroMD5(int tipoRegistro)
        {
            switch (tipoRegistro)
            {
                case Constantes.TP_MD5_INVENTARIO:
                    return Constantes.PARAMETRO_MD5_EN0653;
                case Constantes.TIPO_MD5_TRANSACAO:
                    return Constantes.PARAMETRO_MD5_EN0654;
                case Constantes.TIPO_MD5_CUPOM_FISCAL:
                    return Constantes.PARAMETRO_MD5_EN0655;
                case Constantes.TIPO_MD5_CUPOM_FISCAL_ITEM:
                    return Constantes.PARAMETRO_MD5_EN0656;
                case Constantes.TIPO_MD5_FORMA_PAGAMENTO:
                    return Constantes.PARAMETRO_MD5_EN0657;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Applies the same test as AtualizarMD5MapaResumo, using the aliquota parameter and
        /// ObterMD5MapaResumoAliquotas.
        /// </summary>
        public bool AtualizarMD5MapaResumoAliquotas()
        {
            var md5MapaResumoAliquotas = new DaoParametro().ObterParametroConcentrador(Constantes.PARAMETRO_MD5_EN0659); // 291 MD5 Mapa Resumo Aliquotas
            if (md5MapaResumoAliquotas.GetValor() == ObterMD5MapaResumoAliquotas())
                return true;
            else
                return false;
        }

        // Concentrar Notas Manuais
        public void ConcentrarNotaManual(ConcentracaoDTO concentracaoDTO)
        {
            // Follows the same pattern as ConcentrarMovimentacao for notasManuais only. Both
            // checks rerun after every save, so the last pass decides. After the commit, the note
            // and note-item hash parameters are recomputed wherever the check returned true.
            using (var sessao = SessaoFactory.AbrirSessaoConcentrador())
            {

                using (var transacao = sessao.BeginTransaction())
                {
                    try
                    {
                        bool encontrouAlteracaoMD5 = false;
                        bool encontrouAlteracaoMD5Item = false;
                        

                        foreach (var registro in concentracaoDTO.notasManuais)
                        {
                            sessao.SaveOrUpdate(registro);
                            encontrouAlteracaoMD5 = AtualizarMD5NotaManual();
                            encontrouAlteracaoMD5Item = AtualizarMD5NotaManualItens();
                        }

                        transacao.Commit();

                        if (encontrouAlteracaoMD5)
                        {
                            var md5 = new DaoParametro().ObterParametroConcentrador(Constantes.PARAMETRO_MD5_EN0650);
                            md5.SetValor(ObterMD5NotaManual());
                            new DaoParametro().SalvarConcentrador(md5);
                        }

                        if (encontrouAlteracaoMD5Item)
                        {
                            var md5 = new DaoParametro().ObterParametroConcentrador(Constantes.PARAMETRO_MD5_EN0652);
                            md5.SetValor(ObterMD5NotaManualItens());
                            new DaoParametro().SalvarConcentrador(md5);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A hash failure comes after the commit, with nothing left to roll back.
                        if (transacao.IsActive)
                            transacao.Rollback();
                        throw ex.InnerException ?? ex;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the stored note hash equals the chain over
        /// DaoNotaManualConcentrador().Listar(). A missing parameter matches only an empty list.
        /// </summary>
        public bool AtualizarMD5NotaManual()
        {
            var md5NotaManual = new DaoParametro().ObterParametroConcentrador(Constantes.PARAMETRO_MD5_EN0650); // 283 MD5 NotaManual
            if (md5NotaManual.GetValor() == ObterMD5NotaManual())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Chains the note md5 values the same way ObterMD5MapaResumo does.
        /// </summary>
        public string ObterMD5NotaManual()
        {
            var notasManuais = new DaoNotaManualConcentrador().Listar();
            string md5Total = string.Empty;
            foreach (var notaManual in notasManuais)
            {
                md5Total = Funcoes.GerarHashMD5(md5Total + notaManual.md5);
            }

            return md5Total;
        }

        /// <summary>
        /// Applies the same test for the note item parameter and ObterMD5NotaManualItens.
        /// </summary>
        public bool AtualizarMD5NotaManualItens()
        {
            var md5NotaManualItens = new DaoParametro().ObterParametroConcentrador(Constantes.PARAMETRO_MD5_EN0652); // 284 MD5 NotaManual Itens
            if (md5NotaManualItens.GetValor() == ObterMD5NotaManualItens())
                return true;
            else
                return false;
        }

        public string ObterMD5NotaManualItens()
        {
            var notasManuaisItens = new DaoNotaManualItemConcentrador().Listar();
            string md5Total = string.Empty;
            foreach (var notaManualItem in notasManuaisItens)
            {
                md5Total = Funcoes.GerarHashMD5(md5Total + notaManualItem.md5);
            }

            return md5Total;
        }

        /// <summary>
        /// Chains the aliquota rows like ObterMD5MapaResumo does, so an empty list gives an empty
        /// string.
        /// </summary>
        public string ObterMD5MapaResumoAliquotas()
        {
            var mapasResumoAliquotas = new DaoMapaResumoAliquotasConcentrador().Listar();
            string md5Total = string.Empty;
            foreach (var mapaResumoAliquotas in mapasResumoAliquotas)
            {
                md5Total = Funcoes.GerarHashMD5(md5Total + mapaResumoAliquotas.md5);
            }

            return md5Total;
        }

        // Concentrar Notas Manuais
        public void AtualizarNotaManualConcentrada(NotaManual nota)
        {
            // Flags a manual note as concentrated the way AtualizarTransacaoConcentrada flags a
            // transaction, in its own transaction in the session from AbrirSessao.
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                using (var transacaoNHibernate = sessao.BeginTransaction())
                {
                    try
                    {
                        nota.concentrado = Constantes.FLAG_SIM;
                        nota.concentradoAposAtualizacao = Constantes.FLAG_SIM;
                        sessao.SaveOrUpdate(nota);
                        transacaoNHibernate.Commit();
                    }
                    catch (Exception ex)
                    {
                        transacaoNHibernate.Rollback();
                        throw ex.InnerException ?? ex;
                    }
                }
            }
        }
    }
}
