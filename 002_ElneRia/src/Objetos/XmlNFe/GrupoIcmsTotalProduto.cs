/*
 * Carries one item's ICMS and FCP figures (base, rate and amount) for the plain, substitution and
 * retained substitution cases, filled through a single constructor.
 */
namespace ElneRia.Objetos.XmlNFe {
    public class GrupoIcmsTotalProduto {
        public decimal vBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
        public string CST { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
        public decimal vFCPSTRet { get; set; }
        public decimal pFCPSTRet { get; set; }
        public decimal vBCFCPSTRet { get; set; }

        /// <summary>
        /// Parameter order differs from property order: vICMS is the second argument and pICMS the
        /// third, so a positional caller who swaps them silently exchanges amount and rate.
        /// </summary>
        public GrupoIcmsTotalProduto(decimal vBC, decimal vICMS, decimal pICMS, string CST, decimal vBCFCP, decimal pFCP, decimal vFCP, decimal vBCFCPST, decimal vFCPST, decimal vFCPSTRet, decimal pFCPSTRet, decimal vBCFCPSTRet) {
            this.vBC = vBC;
            this.vICMS = vICMS;
            this.pICMS = pICMS;
            this.CST = CST;
            this.vBCFCP = vBCFCP;
            this.pFCP = pFCP;
            this.vFCP = vFCP;
            this.pFCPST = pFCPST;
            this.vBCFCPST = vBCFCPST;
            this.vFCPST = vFCPST;
            this.pFCPSTRet = pFCPSTRet;
            this.vFCPSTRet = vFCPSTRet;
            this.vBCFCPSTRet = vBCFCPSTRet;
        }
    }
}
