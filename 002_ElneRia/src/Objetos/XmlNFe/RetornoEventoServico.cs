/*
 * Maps the retEnvEvento response. Its status helpers read cStat and xMotivo from the nested
 * retEvento.infEvento, not from the top-level xMotivo property. Every public helper returns false
 * or an empty string when a group is missing, instead of throwing.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    [XmlType(Namespace = "http://www.portalfiscal.inf.br/nfe")]
    [XmlRoot("retEnvEvento", Namespace = "http://www.portalfiscal.inf.br/nfe", IsNullable = false)]
    public class RetornoEventoServico
    {
        /// <summary>
        /// Compared as text against cStat: "135" gives true, while "136" or null gives false.
        /// </summary>
        public const string RETORNO_APROVADO = "135";

        public string xMotivo { get; set; }
        public RetEvento retEvento { get; set; }

        public bool ValidarSucesso()
        {
            try
            {
                return this.retEvento.infEvento.cStat == RETORNO_APROVADO;
            }
            catch
            {
                // This catches the NullReferenceException raised when retEvento or infEvento is
                // missing, so an incomplete response counts as not approved.
                return false;
            }
        }

        public string GetMotivo()
        {
            return retEvento?.infEvento?.xMotivo ?? string.Empty;
        }

        private bool PossuiRetornoEvento()
        {
            return this.retEvento != null
                && this.retEvento.infEvento != null;
        }

        public string GetCodigoStatus()
        {
            if (this.PossuiRetornoEvento())
            {
                return this.retEvento.infEvento.cStat;
            }

            return string.Empty;
        }
    }

}
