/*
 * Holds one tax-rate line of a summary, with rate, calculation base, tax, an iss marker and md5.
 * It is identified by its parent's transacaoId plus indiceAliquota.
 */
namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class MapaResumoAliquotas
    {
        public virtual MapaResumo mapaResumo { get; set; }
        public virtual int indiceAliquota { get; set; }
        public virtual decimal? aliquota { get; set; }
        public virtual decimal? baseCalculo { get; set; }
        public virtual decimal? imposto { get; set; }
        public virtual string md5 { get; set; }
        public virtual string iss { get; set; }
        
        public override bool Equals(object obj)
        {
            MapaResumoAliquotas aliquota = obj as MapaResumoAliquotas;
            // This line's mapaResumo must be set, because it is read directly here whenever the
            // other's is non-null.
            return (aliquota != null) && (aliquota.mapaResumo != null && (aliquota.mapaResumo.transacaoId == this.mapaResumo.transacaoId && aliquota.indiceAliquota == this.indiceAliquota));
        }

        public override int GetHashCode()
        {
            // Example: transacaoId 5 and index 3 give 5 + 81 = 86. A null mapaResumo throws here.
            return (this.mapaResumo.transacaoId + (this.indiceAliquota * 27)).GetHashCode();
        }
    }
}
