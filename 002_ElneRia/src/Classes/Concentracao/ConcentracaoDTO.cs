/*
 * Bundles nine lists of concentrator entity records, so one object can carry a concentration run's
 * data: transactions, coupons, cash movements and the other record kinds.
 */
using ElneRia.Persistencia.Entidades.Concentrador;
using ElneRia.Persistencia.Entidades.Pdv;
using System.Collections.Generic;

namespace ElneRia.Classes.Concentracao
{
    public class ConcentracaoDTO
    {
        public List<TransacaoConcentrador> transacoes { get; set; }
        public List<CupomConcentrador> cupons { get; set; }
        public List<CupomNaoFiscalConcentrador> cuponsNaoFiscais { get; set; }
        public List<MovimentoCaixaConcentrador> movimentos { get; set; }
        public List<TransacaoPagamentoConcentrador> transacoesFinanceiro { get; set; }
        public List<MapaResumoConcentrador> mapasResumo { get; set; }
        public List<MapaResumoAliquotasConcentrador> mapasResumoAliquotas { get; set; }
        public List<RegistroMD5Concentrador> registrosMD5 { get; set; }
        public List<NotaManualConcentrador> notasManuais { get; set; }

        /// <summary>
        /// Every list starts empty rather than null, so callers can add records or loop over them
        /// at once. An object built here with nothing added carries nine empty lists.
        /// </summary>
        public ConcentracaoDTO()
        {
            transacoes = new List<TransacaoConcentrador>();
            cupons = new List<CupomConcentrador>();
            cuponsNaoFiscais = new List<CupomNaoFiscalConcentrador>();
            movimentos = new List<MovimentoCaixaConcentrador>();
            transacoesFinanceiro = new List<TransacaoPagamentoConcentrador>();
            mapasResumo = new List<MapaResumoConcentrador>();
            mapasResumoAliquotas = new List<MapaResumoAliquotasConcentrador>();
            registrosMD5 = new List<RegistroMD5Concentrador>();
            notasManuais = new List<NotaManualConcentrador>();
        }
    }
}
