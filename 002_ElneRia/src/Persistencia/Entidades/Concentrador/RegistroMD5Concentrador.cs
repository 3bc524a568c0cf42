/*
 * Copies a RegistroMD5 row field by field and identifies it by tipoRegistro, chaveTabela and
 * numeroSequencialEcf.
 */
using ElneRia.Persistencia.Entidades.Pdv;

namespace ElneRia.Persistencia.Entidades.Concentrador
{
    public class RegistroMD5Concentrador
    {
        public virtual int tipoRegistro { get; set; }
        public virtual string chaveTabela { get; set; }
        public virtual string md5 { get; set; }
        public virtual int numeroSequencialEcf { get; set; }

        public RegistroMD5Concentrador() { }

        public RegistroMD5Concentrador(RegistroMD5 registroMD5) 
        {
            tipoRegistro = registroMD5.tipoRegistro;
            chaveTabela = registroMD5.chaveTabela;
            md5 = registroMD5.md5;
            numeroSequencialEcf = registroMD5.numeroSequencialEcf;
        }

        public override bool Equals(object obj)
        {
            RegistroMD5Concentrador registroMD5Concentrador = obj as RegistroMD5Concentrador;
            // md5 is left out of the comparison, so two rows with the same key but different md5
            // values compare equal.
            return registroMD5Concentrador != null && (registroMD5Concentrador.tipoRegistro == tipoRegistro &&
                registroMD5Concentrador.chaveTabela == chaveTabela &&
                registroMD5Concentrador.numeroSequencialEcf == numeroSequencialEcf);
        }

        public override int GetHashCode()
        {
            // tipoRegistro + chaveTabela is string concatenation, so type 3, key "X" and ECF 2
            // hash the text "3X54"; md5 is left out here as it is in Equals.
            return (tipoRegistro + chaveTabela + (numeroSequencialEcf * 27)).GetHashCode();
        }

    }
}
