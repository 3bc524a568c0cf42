/*
 * Holds a URL with a user and password, the connection data that RemessaDTO sends with a batch.
 */
using ElneRia.Enums;
using ElneRia.Persistencia.Entidades.Concentrador;


namespace ElneRia.Classes.Conciliacao
{
    public class DadosConexaoDTO
    {
        public string url { get; set; }
        public string usuario { get; set; }
        public string senha { get; set; }

        public DadosConexaoDTO()
        {
         
        }
    }
}
