/*
 * Records an ECF by sequential number, serial number and md5 value, and treats two records as
 * equal only when all three match.
 */
namespace ElneRia.Persistencia.Entidades.Concentrador
{
    public class RegistroECFConcentrador
    {
        public virtual int numeroSequencialEcf { get; set; }
        public virtual string numeroSerieECF { get; set; }
        public virtual string md5 { get; set; }

        public RegistroECFConcentrador() { }

        public RegistroECFConcentrador(int numeroSequencialEcfPdv, string numeroSerieECFPdv, string md5Pdv)
        {
            numeroSequencialEcf = numeroSequencialEcfPdv;
            numeroSerieECF = numeroSerieECFPdv;
            md5 = md5Pdv;
        }

        public override bool Equals(object obj)
        {
            RegistroECFConcentrador RegistroECFConcentrador =  obj as RegistroECFConcentrador;
            return RegistroECFConcentrador != null && (RegistroECFConcentrador.numeroSequencialEcf == numeroSequencialEcf &&
                RegistroECFConcentrador.numeroSerieECF == numeroSerieECF && RegistroECFConcentrador.md5 == md5);
        }

        public override int GetHashCode()
        {
            // With int and string operands the + builds a string. For md5 "ab", serial "S1" and
            // ECF 2, the hashed text is "abS154".
            return (md5 + numeroSerieECF + (numeroSequencialEcf * 27)).GetHashCode();
        }      

    }
}
