/*
 * Records an md5 per table key, record type and ECF sequence; equality covers those three fields
 * but not md5 itself.
 */
using ElneRia.Persistencia.Entidades;

namespace ElneRia.Persistencia.Entidades.Pdv
{
    public class RegistroMD5
    {
        public virtual int tipoRegistro { get; set; }

        public virtual string chaveTabela { get; set; }

        public virtual string md5 { get; set; }

        public virtual int numeroSequencialEcf { get; set; }

        public override bool Equals(object obj)
        {
            RegistroMD5 registroMD5 = (obj as RegistroMD5);
            if (registroMD5 != null)
            {
                return registroMD5.tipoRegistro == tipoRegistro
                    && registroMD5.chaveTabela == chaveTabela
                    && registroMD5.numeroSequencialEcf == numeroSequencialEcf;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Concatenates the parts as text, so tipoRegistro 1, chaveTabela "A" and
            // numeroSequencialEcf 2 hash the string "1A54"; a null chaveTabela adds nothing.
            return (tipoRegistro.ToString() + chaveTabela + (numeroSequencialEcf * 27).ToString()).GetHashCode();
        }
    }
}
