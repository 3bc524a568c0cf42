/*
 * Describes the payer of a DocumentoDTO: person type, CPF or CNPJ, name, instructions and an
 * address held in an EnderecoDTO.
 */
using ElneRia.Enums;
using ElneRia.Persistencia.Entidades.Concentrador;


namespace ElneRia.Classes.Conciliacao
{
    public class PagadorDTO
    {
        public string pessoaTipo { get; set; }
        public string cpfCnpj { get; set; }
        public string nomeRazaoSocial { get; set; }
        public string instrucoes { get; set; }
        public EnderecoDTO endereco { get; set; }

        public PagadorDTO()
        {
         
        }
    }
}
