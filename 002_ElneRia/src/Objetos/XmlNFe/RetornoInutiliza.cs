/*
 * Maps the retInutNFe response and reads the status fields of its infInut group. ValidarSucesso is
 * true only for cStat "102". NotaInutilizada is true for "563" or "256". GetCodigoStatus and
 * GetMensagemRetorno return an empty string when infInut is absent.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    [XmlType(Namespace = "http://www.portalfiscal.inf.br/nfe")]
    [XmlRoot("retInutNFe", Namespace = "http://www.portalfiscal.inf.br/nfe", IsNullable = false)]
    public class RetornoInutiliza
    {
        public const string RETORNO_APROVADO = "102";
        public const string COD_INUTILIZACAO_JA_REALIZADA = "256";
        public const string COD_PEDIDO_INUTILIZACAO_EXISTENTE = "563";
        public const string COD_FAIXA_JA_INUTILIZADO = "241";
        public const string COD_EMISSOR_NAO_HABILITADO = "203";

        [XmlAttribute("versao")]
        public string versao { get; set; }
        public InfInut infInut { get; set; }

        public bool ValidarSucesso()
        {
            try
            {
                // If infInut is null, the exception is caught and false is returned, so a missing
                // group reads as failure.
                return this.infInut.cStat == RETORNO_APROVADO;
            }
            catch
            {
                return false;
            }
        }


        public bool NotaInutilizada()
        {
            // A missing infInut yields null, which matches neither code, so the result is false.
            // "102" is not included here: a fresh approval returns false, and callers that accept
            // both outcomes must also call ValidarSucesso.
            return COD_PEDIDO_INUTILIZACAO_EXISTENTE == this.infInut?.cStat
                    || COD_INUTILIZACAO_JA_REALIZADA == this.infInut?.cStat;
        }

        private bool PossuiRetornoEvento()
        {
            return this.infInut != null;
        }

        public string GetCodigoStatus()
        {
            if (this.PossuiRetornoEvento())
            {
                return this.infInut.cStat;
            }

            return string.Empty;
        }

        public string GetMensagemRetorno()
        {
            if (this.PossuiRetornoEvento())
            {
                // This can still return null when infInut exists but has no xMotivo; the empty
                // string appears only when the whole group is absent.
                return this.infInut.xMotivo;
            }
            return string.Empty;
        }
    }
}
