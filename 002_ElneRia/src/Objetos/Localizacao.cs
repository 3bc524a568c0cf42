/*
 * Plain holder for the address fields cep, bairro, logradouro, municipality name and code, and uf,
 * with no behavior.
 */
namespace ElneRia.Objetos
{
    public class Localizacao
    {
        public string cep { get; set; }
        public string bairro { get; set; }
        public string logradouro { get; set; }
        public string municipioNome { get; set; }
        public string municipioCodigoIbge { get; set; }
        public string uf { get; set; }
    }
}
