namespace ElneRia.Objetos.XmlNFe
{
    /// <summary>
    /// ICMS00 group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst00
    {
        public string orig { get; set; }
        public string CST { get; set; }
        public string modBC { get; set; }
        public decimal vBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS10 group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst10
    {
        public string orig { get; set; }
        public string CST { get; set; }
        public string modBC { get; set; }
        public decimal vBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
        public string modBCST { get; set; }
        public decimal pMVAST { get; set; }
        public decimal pRedBCST { get; set; }
        public decimal vBCST { get; set; }
        public decimal pICMSST { get; set; }
        public decimal vICMSST { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS20 group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst20
    {
        public string orig { get; set; }
        public string CST { get; set; }
        public string modBC { get; set; }
        public decimal pRedBC { get; set; }
        public decimal vBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
        public decimal vICMSDeson { get; set; }
        public string motDesICMS { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS30 group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst30
    {
        public string orig { get; set; }
        public string CST { get; set; }
        public string modBCST { get; set; }
        public decimal pMVAST { get; set; }
        public decimal pRedBCST { get; set; }
        public decimal vBCST { get; set; }
        public decimal pICMSST { get; set; }
        public decimal vICMSST { get; set; }
        public decimal vICMSDeson { get; set; }
        public string motDesICMS { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS40 (CST 40, 41 and 50) group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst40_41_50
    {
        public string orig { get; set; }
        public string CST { get; set; }
        public decimal vICMSDeson { get; set; }
        public string motDesICMS { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS51 group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst51
    {
        public string orig { get; set; }
        public string CST { get; set; }
        public string modBC { get; set; }
        public decimal pRedBC { get; set; }
        public decimal vBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMSOp { get; set; }
        public decimal pDif { get; set; }
        public decimal vICMSDif { get; set; }
        public decimal vICMS { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS60 group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst60
    {
        public string orig { get; set; }
        public string CST { get; set; }
        public decimal vBCSTRet { get; set; }
        public decimal pST { get; set; }
        public decimal vICMSSubstituto { get; set; }
        public decimal vICMSSTRet { get; set; }
        public decimal vBCFCPSTRet { get; set; }
        public decimal pFCPSTRet { get; set; }
        public decimal vFCPSTRet { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS70 group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst70
    {
        public string orig { get; set; }
        public string CST { get; set; }
        public string modBC { get; set; }
        public decimal pRedBC { get; set; }
        public decimal vBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
        public string modBCST { get; set; }
        public decimal pMVAST { get; set; }
        public decimal pRedBCST { get; set; }
        public decimal vBCST { get; set; }
        public decimal pICMSST { get; set; }
        public decimal vICMSST { get; set; }
        public decimal vICMSDeson { get; set; }
        public string motDesICMS { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMS90 group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst90
    {
        public string orig { get; set; }
        public string CST { get; set; }
        public string modBC { get; set; }
        public decimal vBC { get; set; }
        public decimal pRedBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
        public string modBCST { get; set; }
        public decimal pMVAST { get; set; }
        public decimal pRedBCST { get; set; }
        public decimal vBCST { get; set; }
        public decimal pICMSST { get; set; }
        public decimal vICMSST { get; set; }
        public decimal vICMSDeson { get; set; }
        public string motDesICMS { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMSPart group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsPartilhado
    {
        public string orig { get; set; }
        public string CST { get; set; }
        public string modBC { get; set; }
        public decimal vBC { get; set; }
        public decimal pRedBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
        public string modBCST { get; set; }
        public decimal pMVAST { get; set; }
        public decimal pRedBCST { get; set; }
        public decimal vBCST { get; set; }
        public decimal pICMSST { get; set; }
        public decimal vICMSST { get; set; }
        public decimal pBCOp { get; set; }
        public string UFST { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMSST group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsRepasseSubstituicao
    {
        public string orig { get; set; }
        public string CST { get; set; }
        public decimal vBCSTRet { get; set; }
        public decimal vICMSSTRet { get; set; }
        public decimal vBCSTDest { get; set; }
        public decimal vICMSSTDest { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMSSN101 group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst101
    {
        public string orig { get; set; }
        public string CSOSN { get; set; }
        public decimal pCredSN { get; set; }
        public decimal vCredICMSSN { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMSSN102 (CSOSN 102, 103, 300 and 400) group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst102_103_300_400
    {
        public string orig { get; set; }
        public string CSOSN { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMSSN201 group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst201
    {
        public string orig { get; set; }
        public string CSOSN { get; set; }
        public string modBCST { get; set; }
        public decimal pMVAST { get; set; }
        public decimal pRedBCST { get; set; }
        public decimal vBCST { get; set; }
        public decimal pICMSST { get; set; }
        public decimal vICMSST { get; set; }
        public decimal pCredSN { get; set; }
        public decimal vCredICMSSN { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMSSN202 (CSOSN 202 and 203) group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst202_203
    {
        public string orig { get; set; }
        public string CSOSN { get; set; }
        public string modBCST { get; set; }
        public decimal pMVAST { get; set; }
        public decimal pRedBCST { get; set; }
        public decimal vBCST { get; set; }
        public decimal pICMSST { get; set; }
        public decimal vICMSST { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMSSN500 group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst500
    {
        public string orig { get; set; }
        public string CSOSN { get; set; }
        public decimal vBCSTRet { get; set; }
        public decimal pST { get; set; }
        public decimal vICMSSubstituto { get; set; }
        public decimal vICMSSTRet { get; set; }
        public decimal vBCFCPSTRet { get; set; }
        public decimal pFCPSTRet { get; set; }
        public decimal vFCPSTRet { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }

    /// <summary>
    /// ICMSSN900 group of ImpostoIcms.
    /// </summary>
    public class GrupoIcmsCst900
    {
        public string orig { get; set; }
        public string CSOSN { get; set; }
        public string modBC { get; set; }
        public decimal vBC { get; set; }
        public decimal pRedBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
        public string modBCST { get; set; }
        public decimal pMVAST { get; set; }
        public decimal pRedBCST { get; set; }
        public decimal vBCST { get; set; }
        public decimal pICMSST { get; set; }
        public decimal vICMSST { get; set; }
        public decimal pCredSN { get; set; }
        public decimal vCredICMSSN { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
    }
}
