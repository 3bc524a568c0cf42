/*
 * Wraps a batch to send: a company access key, a PDF file name, connection data and the documents
 * in dados.
 */
using ElneRia.Enums;
using ElneRia.Persistencia.Entidades.Concentrador;
using System.Collections.Generic;


namespace ElneRia.Classes.Conciliacao
{
    public class RemessaDTO
    {
        public string empresaChaveAcesso { get; set; }
        public string nomeArquivoPDF { get; set; }

        public DadosConexaoDTO dadosConexao { get; set; }
        public List<DocumentoDTO> dados;

        public RemessaDTO()
        {
          
        }
    }
}
