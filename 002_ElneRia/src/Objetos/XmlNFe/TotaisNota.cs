/*
 * Maps the total group with three subgroups: ICMS totals, ISS service totals and retained taxes.
 * The first two hold decimal values. Because these are value types with no conditional
 * serialization, every one of them is always written, and an unset value appears as 0. retTrib
 * holds plain strings, so its fields appear only when set. Any subgroup left null is omitted.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    public class TotaisNota
    {
        /// <remarks />
        public GrupoTotaisIcms ICMSTot { get; set; }

        /// <remarks />
        public GrupoTotaisIss ISSQNtot { get; set; }

        /// <remarks />
        public TNFeInfNFeTotalRetTrib retTrib { get; set; }
    }
}

namespace ElneRia.Objetos.XmlNFe
{
    /// <summary>
    /// ICMSTot: the note's totals.
    /// </summary>
    public class GrupoTotaisIcms
    {
        /// <summary>
        /// Decimals are written in invariant culture and keep the scale of the assigned value:
        /// 10.5m is written as "10.5", but 10.50m as "10.50". Rounding to the layout's decimal
        /// places is up to the caller.
        /// </summary>
        public decimal vBC { get; set; }
        public decimal vICMS { get; set; }
        public decimal vICMSDeson { get; set; }
        public decimal vFCPUFDest { get; set; }
        public decimal vICMSUFDest { get; set; }
        public decimal vICMSUFRemet { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCST { get; set; }
        public decimal vST { get; set; }
        public decimal vFCPST { get; set; }
        public decimal vFCPSTRet { get; set; }
        public decimal vProd { get; set; }
        public decimal vFrete { get; set; }
        public decimal vSeg { get; set; }
        public decimal vDesc { get; set; }
        public decimal vII { get; set; }
        public decimal vIPI { get; set; }
        public decimal vIPIDevol { get; set; }
        public decimal vPIS { get; set; }
        public decimal vCOFINS { get; set; }
        public decimal vOutro { get; set; }
        public decimal vNF { get; set; }
        public decimal vTotTrib { get; set; }
    }

    /// <summary>
    /// ISSQNtot: service totals.
    /// </summary>
    public class GrupoTotaisIss
    {
        public decimal vServ { get; set; }
        public decimal vBC { get; set; }
        public decimal vISS { get; set; }
        public decimal vPIS { get; set; }
        public decimal vCOFINS { get; set; }
        /// <summary>
        /// A string, so the date text is written exactly as set, and a null leaves the element out.
        /// </summary>
        public string dCompet { get; set; }
    }

    /// <summary>
    /// retTrib: retained taxes, kept as the layout's decimal text.
    /// </summary>
    public class TNFeInfNFeTotalRetTrib
    {
        /// <summary>
        /// These are strings rather than decimals, so unset retentions are omitted instead of being
        /// written as 0. The caller must supply the text already formatted with a dot as the
        /// decimal separator.
        /// </summary>
        public string vRetPIS { get; set; }
        public string vRetCOFINS { get; set; }
        public string vRetCSLL { get; set; }
        public string vBCIRRF { get; set; }
        public string vIRRF { get; set; }
        public string vBCRetPrev { get; set; }
        public string vRetPrev { get; set; }
    }
}
