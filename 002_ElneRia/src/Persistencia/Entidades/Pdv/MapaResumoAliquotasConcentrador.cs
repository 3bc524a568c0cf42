/*
 * Holds one rate row that belongs to a MapaResumoConcentrador, copied from a MapaResumoAliquotas.
 * Its only key of its own is indiceAliquota. The parent's transacaoId and numeroSequencialEcf,
 * read through mapaResumo, complete its identity.
 */
using ElneRia.Persistencia.Entidades.Concentrador;

namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class MapaResumoAliquotasConcentrador
    {
        /// <summary>
        /// Back reference set by the copy constructor; Equals and GetHashCode read the parent's key
        /// through it.
        /// </summary>
        public virtual MapaResumoConcentrador mapaResumo { get; set; }
        public virtual int indiceAliquota { get; set; }
        public virtual decimal? aliquota { get; set; }
        public virtual decimal? baseCalculo { get; set; }
        public virtual decimal? imposto { get; set; }
        public virtual string md5 { get; set; }
        public virtual string iss { get; set; }

        public MapaResumoAliquotasConcentrador() { }

        public MapaResumoAliquotasConcentrador(MapaResumoConcentrador mapaResumoConcentrador, MapaResumoAliquotas mapaResumoAliquota) 
        {
            // Stores the parent object itself, not its key values, so later changes to the
            // parent's key show up in this row's equality and hash.
            this.mapaResumo = mapaResumoConcentrador;
            this.indiceAliquota = mapaResumoAliquota.indiceAliquota;
            this.aliquota = mapaResumoAliquota.aliquota;
            this.baseCalculo = mapaResumoAliquota.baseCalculo;
            this.imposto = mapaResumoAliquota.imposto;
            this.md5 = mapaResumoAliquota.md5;
            this.iss = mapaResumoAliquota.iss;
        }

        /// <summary>
        /// Returns false whenever either row has no parent summary.
        /// </summary>
        public override bool Equals(object obj)
        {
            MapaResumoAliquotasConcentrador mapaResumoAliquotasConcentrador =  obj as MapaResumoAliquotasConcentrador;
            return mapaResumoAliquotasConcentrador != null && mapaResumo != null && mapaResumoAliquotasConcentrador.mapaResumo != null &&
                (mapaResumoAliquotasConcentrador.mapaResumo.transacaoId == mapaResumo.transacaoId) &&
                (mapaResumoAliquotasConcentrador.mapaResumo.numeroSequencialEcf == mapaResumo.numeroSequencialEcf) &&
                (mapaResumoAliquotasConcentrador.indiceAliquota == indiceAliquota);
        }

        public override int GetHashCode()
        {
            // mapaResumo must be set before hashing, because its fields are read without a null
            // test. Example: parent transacaoId 10, ECF 1 and index 3 give 10 + 3 + 27 = 40.
            return (mapaResumo.transacaoId + this.indiceAliquota + (mapaResumo.numeroSequencialEcf * 27)).GetHashCode();
        }

    }
}
