/*
 * Tracks the dates seen during a concentration run. ControlarDatas is called once per movement and
 * records the earliest movement, the last stock update and the last update on an earlier day.
 * AtualizarDatasRetorno then copies these DateTime values into formatted strings. Only the string
 * properties reach JSON, because the DateTime ones are marked JsonIgnore, so AtualizarDatasRetorno
 * must run before the object is serialised.
 */
using ElneRia.Utils;
using Newtonsoft.Json;
using System;

namespace ElneRia.Classes.Concentracao
{
    public class DadosConcentracao
    {
        public bool realizouConcentracao { get; set; }

        public string dataHoraPrimeiraMovimentacao { get; set; }

        public string dataHoraUltimaAtualizacaoEstoque { get; set; }

        public string dataHoraUltimaAtualizacaoEstoqueDiaAnterior { get; set; }

        [JsonIgnore]
        public DateTime estoqueUltimaAtualizacao { get; set; }

        [JsonIgnore]
        public DateTime estoqueUltimaAtualizacaoDiaAnterior { get; set; }

        [JsonIgnore]
        public DateTime dataHoraMovimentacaoMaisAntiga { get; set; }

        public DadosConcentracao()
        {
            realizouConcentracao = false;
        }

        /// <summary>
        /// Seeds both stock dates from earlier state. The earliest movement stays DateTime.MinValue
        /// until ControlarDatas runs.
        /// </summary>
        public DadosConcentracao(DateTime estoqueUltimaAtualizacao, DateTime estoqueUltimaAtualizacaoDiaAnterior)
        {
            this.estoqueUltimaAtualizacao = estoqueUltimaAtualizacao;
            this.estoqueUltimaAtualizacaoDiaAnterior = estoqueUltimaAtualizacaoDiaAnterior;
        }

        public void AtualizarDatasRetorno()
        {
            dataHoraPrimeiraMovimentacao = dataHoraMovimentacaoMaisAntiga.ToString(Constantes.FORMATO_DATA_HORA_BR);
            dataHoraUltimaAtualizacaoEstoque = estoqueUltimaAtualizacao.ToString(Constantes.FORMATO_DATA_HORA_BR);
            dataHoraUltimaAtualizacaoEstoqueDiaAnterior = estoqueUltimaAtualizacaoDiaAnterior.ToString(Constantes.FORMATO_DATA_HORA_BR);
        }

        public void ControlarDatas(DateTime dataHoraMovimentacao)
        {
            realizouConcentracao = true;

            // DateTime.MinValue means no movement has been seen yet, so the first call always sets
            // the earliest movement.
            if (dataHoraMovimentacaoMaisAntiga == DateTime.MinValue ||
                dataHoraMovimentacao < dataHoraMovimentacaoMaisAntiga)
            {
                dataHoraMovimentacaoMaisAntiga = dataHoraMovimentacao;
            }

            // A newer movement becomes the last stock update. When it falls on a later day, the
            // old last update moves to the previous-day slot, but only if it is on a later day
            // than that slot. An older movement from an earlier day can take the previous-day slot.
            if (dataHoraMovimentacao > estoqueUltimaAtualizacao)
            {
                if (dataHoraMovimentacao.Date > estoqueUltimaAtualizacao.Date)
                {
                    if (estoqueUltimaAtualizacao.Date > estoqueUltimaAtualizacaoDiaAnterior.Date)
                    {
                        estoqueUltimaAtualizacaoDiaAnterior = estoqueUltimaAtualizacao;
                    }
                }

                estoqueUltimaAtualizacao = dataHoraMovimentacao;
            }
            else if (dataHoraMovimentacao.Date < estoqueUltimaAtualizacao.Date && dataHoraMovimentacao > estoqueUltimaAtualizacaoDiaAnterior)
            {
                estoqueUltimaAtualizacaoDiaAnterior = dataHoraMovimentacao;
            }
        }
    }
}
