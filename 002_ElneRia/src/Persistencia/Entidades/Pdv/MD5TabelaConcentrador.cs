/*
 * Keys an md5 value by tipoRegistro, chaveTabela and numeroEcf. It has no copy constructor, so
 * callers fill the properties directly.
 */
namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class MD5TabelaConcentrador
    {
        public virtual int tipoRegistro { get; set; }
        public virtual string chaveTabela { get; set; }
        public virtual string md5 { get; set; }
        public virtual int numeroEcf { get; set; }

        public MD5TabelaConcentrador() { }

        public override bool Equals(object obj)
        {
            MD5TabelaConcentrador md5TabelaConcentrador = obj as MD5TabelaConcentrador;
            // md5 takes no part in equality, so only the three key fields decide a match.
            return (md5TabelaConcentrador != null && (md5TabelaConcentrador.tipoRegistro == tipoRegistro &&
                this.chaveTabela == md5TabelaConcentrador.chaveTabela && (md5TabelaConcentrador.numeroEcf == numeroEcf)));
        }

        public override int GetHashCode()
        {
            // Built as a string: type 1, key "K" and ECF 2 hash the text "1K54".
            return (tipoRegistro + chaveTabela + (numeroEcf * 27)).GetHashCode();
        }
    }
}
