/*
 * Holds one movement record with operator, operation, optional amount, note, status and a daily
 * sequence number, stored under transacaoId and carrying no logic.
 */
namespace ElneRia.Persistencia.Entidades.Pdv
{   
    public class MovimentoCaixa
    {
        public virtual int transacaoId { get; set; }
        public virtual string operador { get; set; }
        public virtual string operacao { get; set; }
        public virtual decimal? valor { get; set; }
        public virtual string observacao { get; set; }
        public virtual string status { get; set; }
        public virtual int sequenciaDiaria { get; set; }
    }
}
