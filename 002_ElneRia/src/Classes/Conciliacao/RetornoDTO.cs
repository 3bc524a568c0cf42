/*
 * Holds one result for a sent document: a numeric code, a detail text, the record's identifiers
 * and the document returned in dados.
 */
using ElneRia.Enums;
using ElneRia.Persistencia.Entidades.Concentrador;


namespace ElneRia.Classes.Conciliacao
{
    public class RetornoDTO
    {
     
        public int codigo { get; set; }
        
        public string detalhamento { get; set; }
  
        public string identificadorRegistro { get; set; }
 
        public string pkExternaRegistro { get; set; }
      
        public DocumentoDTO dados { get; set; }

        public RetornoDTO()
        {
          
        }
    }
}
