/*
 * Holds one plain data class per ICMS situation of the NF-e item tax layout, each only
 * auto-properties with no logic or validation. The classes share member names such as vBC, vICMS,
 * vFCP and vFCPST but have no base class or interface, so code that totals them has to handle each
 * type separately. The normal groups carry CST and the ICMSSN groups carry CSOSN instead. Unset
 * decimals read as 0, so an absent figure adds nothing to a sum.
 */
namespace ElneRia.Objetos.XmlNFe
{
    // ICMS groups of ImpostoIcms, with the layout fields TributosProduto.ObterTotalIcms reads.

    /// <summary>
    /// ICMS00.
    /// </summary>
    public class GrupoIcmsCst00
    {
        /// <summary>
        /// CST is text, so a code such as "00" keeps its leading zero.
        /// </summary>
        public string CST { get; set; }
        /// <summary>
        /// vBC, pICMS and vICMS are stored as given. Nothing here checks that vICMS agrees with vBC
        /// and pICMS.
        /// </summary>
        public decimal vBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
        /// <summary>
        /// The FCP and FCP-ST members recur under the same names in almost every group below, but
        /// they must still be read type by type.
        /// </summary>
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS10.
    /// </summary>
    public class GrupoIcmsCst10
    {
        public string CST { get; set; }
        public decimal vBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS20.
    /// </summary>
    public class GrupoIcmsCst20
    {
        public string CST { get; set; }
        public decimal vBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS30.
    /// </summary>
    public class GrupoIcmsCst30
    {
        /// <summary>
        /// Unlike 00, 10 and 20, this group has no vBC, pICMS or vICMS, so only FCP figures can be
        /// taken from it.
        /// </summary>
        public string CST { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS40 (CST 40, 41 and 50).
    /// </summary>
    public class GrupoIcmsCst40_41_50
    {
        /// <summary>
        /// One type serves CST 40, 41 and 50. The members are identical, so only the CST text tells
        /// these cases apart.
        /// </summary>
        public string CST { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS51.
    /// </summary>
    public class GrupoIcmsCst51
    {
        public string CST { get; set; }
        public decimal vBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS60.
    /// </summary>
    public class GrupoIcmsCst60
    {
        public string CST { get; set; }
        /// <summary>
        /// Only 60 and 500 carry the retained members vBCFCPSTRet, pFCPSTRet and vFCPSTRet, and
        /// they have them alongside the ordinary FCP members.
        /// </summary>
        public decimal vBCFCPSTRet { get; set; }
        public decimal pFCPSTRet { get; set; }
        public decimal vFCPSTRet { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS70.
    /// </summary>
    public class GrupoIcmsCst70
    {
        /// <summary>
        /// 70 has the same member set as 00, 10, 20, 51 and 90.
        /// </summary>
        public string CST { get; set; }
        public decimal vBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS90.
    /// </summary>
    public class GrupoIcmsCst90
    {
        public string CST { get; set; }
        public decimal vBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMSPart.
    /// </summary>
    public class GrupoIcmsPartilhado
    {
        /// <summary>
        /// Has no amount members at all, so it contributes no figures of any kind.
        /// </summary>
        public string CST { get; set; }
    }

    /// <summary>
    /// ICMSST.
    /// </summary>
    public class GrupoIcmsRepasseSubstituicao
    {
        /// <summary>
        /// Like ICMSPart, it has only CST and no amounts.
        /// </summary>
        public string CST { get; set; }
    }

    /// <summary>
    /// ICMSSN101.
    /// </summary>
    public class GrupoIcmsCst101
    {
        /// <summary>
        /// CSOSN takes the place of CST here, so code that reads CST gets nothing from the ICMSSN
        /// types.
        /// </summary>
        public string CSOSN { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMSSN102 (CSOSN 102, 103, 300 and 400).
    /// </summary>
    public class GrupoIcmsCst102_103_300_400
    {
        /// <summary>
        /// One type covers CSOSN 102, 103, 300 and 400; only the CSOSN string separates them.
        /// </summary>
        public string CSOSN { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMSSN201.
    /// </summary>
    public class GrupoIcmsCst201
    {
        public string CSOSN { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMSSN202 (CSOSN 202 and 203).
    /// </summary>
    public class GrupoIcmsCst202_203
    {
        /// <summary>
        /// CSOSN 202 and 203 share this type and its member set.
        /// </summary>
        public string CSOSN { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMSSN500.
    /// </summary>
    public class GrupoIcmsCst500
    {
        public string CSOSN { get; set; }
        /// <summary>
        /// Like GrupoIcmsCst60, this type has the retained FCP-ST members and no own ICMS amounts.
        /// </summary>
        public decimal vBCFCPSTRet { get; set; }
        public decimal pFCPSTRet { get; set; }
        public decimal vFCPSTRet { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMSSN900.
    /// </summary>
    public class GrupoIcmsCst900
    {
        public string CSOSN { get; set; }
        /// <summary>
        /// Among the ICMSSN groups, only 900 carries vBC, pICMS and vICMS, matching the member set
        /// of GrupoIcmsCst90.
        /// </summary>
        public decimal vBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }
}
