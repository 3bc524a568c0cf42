namespace ElneRia.Classes.Conciliacao
{
    /// <summary>
    /// Address of a PagadorDTO, as the boleto JSON carries it.
    /// </summary>
    public class EnderecoDTO
    {
        public string cep { get; set; }
        public string logradouro { get; set; }
        public string numero { get; set; }
        public string complemento { get; set; }
        public string bairro { get; set; }
        public string cidade { get; set; }
        public string uf { get; set; }
    }
}
