/*
 * Holds a per-ECF copy of a MovimentoCaixa row. The copy constructor takes every field from the
 * source except the ECF number, which comes from the caller. Equality rests only on transacaoId
 * and numeroSequencialEcf.
 */
using ElneRia.Persistencia.Entidades.Pdv;

namespace ElneRia.Persistencia.Entidades.Concentrador
{
    public class MovimentoCaixaConcentrador
    {
        public virtual int transacaoId { get; set; }
        public virtual int numeroSequencialEcf { get; set; }
        public virtual string operador { get; set; }
        public virtual string operacao { get; set; }
        public virtual decimal? valor { get; set; }
        public virtual string observacao { get; set; }
        public virtual string status { get; set; }
        public virtual int sequenciaDiaria { get; set; }

        public MovimentoCaixaConcentrador() { }

        public MovimentoCaixaConcentrador(int numeroECF, MovimentoCaixa movimento)
        {
            this.transacaoId = movimento.transacaoId;
            // Taken from the argument rather than from movimento.
            this.numeroSequencialEcf = numeroECF;
            this.operacao = movimento.operacao;
            this.operador = movimento.operador;
            this.valor = movimento.valor;
            this.observacao = movimento.observacao;
            this.status = movimento.status;
            this.sequenciaDiaria = movimento.sequenciaDiaria;
        }

        public override bool Equals(object obj)
        {
            MovimentoCaixaConcentrador movimentoCaixa = obj as MovimentoCaixaConcentrador;
            return movimentoCaixa != null && (movimentoCaixa.transacaoId == this.transacaoId) &&
                (movimentoCaixa.numeroSequencialEcf == this.numeroSequencialEcf);
        }

        public override int GetHashCode()
        {
            // Example: transacaoId 4 with ECF 2 hashes as 4 + 54 = 58; equal keys always give
            // equal hashes.
            return (transacaoId + (numeroSequencialEcf * 27)).GetHashCode();
        }
    }
}
