/*
 * Groups a product's taxes for XML serialization. ICMS entries go into the tributos list and are
 * written as ICMS elements, with IPI, PIS, COFINS and vTotTrib beside them. ObterTotalIcms walks
 * the list, picks a case from the runtime type name of each entry's tributo, and builds a
 * GrupoIcmsTotalProduto from that group's fields. It stores the result in the non-serialized total
 * field and returns it. Each recognized entry overwrites total, so the last one wins. Unrecognized
 * types leave it unchanged, and an empty list returns whatever total already held, which is null
 * on a new instance.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    public class TributosProduto
    {
        /// <summary>
        /// Declared as List of Object, but the XmlElement maps items only as ImpostoIcms named
        /// ICMS; ObterTotalIcms casts every item to ImpostoIcms, so any other type throws
        /// InvalidCastException there.
        /// </summary>
        [XmlElement("ICMS", typeof(ImpostoIcms))]
        public List<Object> tributos { get; set; }

        /// <summary>
        /// XmlIgnore keeps this computed value out of the XML; in this class only ObterTotalIcms
        /// assigns it.
        /// </summary>
        [XmlIgnore]
        public GrupoIcmsTotalProduto total;

        public Decimal vTotTrib { get; set; }

        public ImpostoIpi IPI { get; set; }

        public ImpostoPis PIS { get; set; }

        public ImpostoCofins COFINS { get; set; }

        public TributosProduto()
        {
            // Starting with an empty list lets callers add entries directly and lets
            // ObterTotalIcms loop without a null check.
            tributos = new List<object>();
        }

        public GrupoIcmsTotalProduto ObterTotalIcms()
        {
            foreach (var item in tributos)
            {
                // Cases use nameof, so renaming a group class keeps the matching string in step at
                // compile time.
                string nomeTipo = ((ImpostoIcms)item).tributo.GetType().Name;
                switch (nomeTipo)
                {
                    case nameof(GrupoIcmsCst00):
                        var icms00 = (GrupoIcmsCst00)((ImpostoIcms)item).tributo;
                        // The last three arguments are zero here; only the CST 60 and CSOSN 500
                        // cases pass vFCPSTRet, pFCPSTRet and vBCFCPSTRet in those positions.
                        total = new GrupoIcmsTotalProduto(icms00.vBC, icms00.vICMS, icms00.pICMS, icms00.CST, icms00.vBCFCP, icms00.pFCP, icms00.vFCP, icms00.vBCFCPST, icms00.vFCPST, 0.00m, 0.00m, 0.00m);
                        break;
                    case nameof(GrupoIcmsCst10):
                        var icms10 = (GrupoIcmsCst10)((ImpostoIcms)item).tributo;
                        total = new GrupoIcmsTotalProduto(icms10.vBC, icms10.vICMS, icms10.pICMS, icms10.CST, icms10.vBCFCP, icms10.pFCP, icms10.vFCP, icms10.vBCFCPST, icms10.vFCPST, 0.00m, 0.00m, 0.00m);
                        break;
                    case nameof(GrupoIcmsCst20):
                        var icms20 = (GrupoIcmsCst20)((ImpostoIcms)item).tributo;
                        total = new GrupoIcmsTotalProduto(icms20.vBC, icms20.vICMS, icms20.pICMS, icms20.CST, icms20.vBCFCP, icms20.pFCP, icms20.vFCP, icms20.vBCFCPST, icms20.vFCPST, 0.00m, 0.00m, 0.00m);
                        break;
                    case nameof(GrupoIcmsCst30):
                        var icms30 = (GrupoIcmsCst30)((ImpostoIcms)item).tributo;
                        // CST 30 passes zero for the first three arguments instead of vBC, vICMS
                        // and pICMS, carrying only CST and the FCP figures; CST 40/41/50 and 60 do
                        // the same.
                        total = new GrupoIcmsTotalProduto(0.00m, 0.00m, 0m, icms30.CST, icms30.vBCFCP, icms30.pFCP, icms30.vFCP, icms30.vBCFCPST, icms30.vFCPST, 0.00m, 0.00m, 0.00m);
                        break;
                    case nameof(GrupoIcmsCst40_41_50):
                        var icms40_41_50 = (GrupoIcmsCst40_41_50)((ImpostoIcms)item).tributo;
                        total = new GrupoIcmsTotalProduto(0.00m, 0.00m, 0m, icms40_41_50.CST, icms40_41_50.vBCFCP, icms40_41_50.pFCP, icms40_41_50.vFCP, icms40_41_50.vBCFCPST, icms40_41_50.vFCPST, 0.00m, 0.00m, 0.00m);
                        break;
                    case nameof(GrupoIcmsCst51):
                        var icms51 = (GrupoIcmsCst51)((ImpostoIcms)item).tributo;
                        total = new GrupoIcmsTotalProduto(icms51.vBC, icms51.vICMS, icms51.pICMS, icms51.CST, icms51.vBCFCP, icms51.pFCP, icms51.vFCP, icms51.vBCFCPST, icms51.vFCPST, 0.00m, 0.00m, 0.00m);
                        break;
                    case nameof(GrupoIcmsCst60):
                        var icms60 = (GrupoIcmsCst60)((ImpostoIcms)item).tributo;
                        // One of the two cases that carry retained FCP-ST values instead of zeros
                        // in the last three positions.
                        total = new GrupoIcmsTotalProduto(0.00m, 0.00m, 0m, icms60.CST, icms60.vBCFCP, icms60.pFCP, icms60.vFCP, icms60.vBCFCPST, icms60.vFCPST, icms60.vFCPSTRet, icms60.pFCPSTRet, icms60.vBCFCPSTRet);
                        break;
                    case nameof(GrupoIcmsCst70):
                        var icms70 = (GrupoIcmsCst70)((ImpostoIcms)item).tributo;
                        total = new GrupoIcmsTotalProduto(icms70.vBC, icms70.vICMS, icms70.pICMS, icms70.CST, icms70.vBCFCP, icms70.pFCP, icms70.vFCP, icms70.vBCFCPST, icms70.vFCPST, 0.00m, 0.00m, 0.00m);
                        break;
                    case nameof(GrupoIcmsCst90):
                        var icms90 = (GrupoIcmsCst90)((ImpostoIcms)item).tributo;
                        total = new GrupoIcmsTotalProduto(icms90.vBC, icms90.vICMS, icms90.pICMS, icms90.CST, icms90.vBCFCP, icms90.pFCP, icms90.vFCP, icms90.vBCFCPST, icms90.vFCPST, 0.00m, 0.00m, 0.00m);
                        break;
                    case nameof(GrupoIcmsCst101):
                        var icms101 = (GrupoIcmsCst101)((ImpostoIcms)item).tributo;
                        // From here on the groups pass CSOSN in the position the cases above use
                        // for CST.
                        total = new GrupoIcmsTotalProduto(0.00m, 0.00m, 0m, icms101.CSOSN, icms101.vBCFCP, icms101.pFCP, icms101.vFCP, icms101.vBCFCPST, icms101.vFCPST, 0.00m, 0.00m, 0.00m);
                        break;
                    case nameof(GrupoIcmsCst102_103_300_400):
                        var icms102_103_300_400 = (GrupoIcmsCst102_103_300_400)((ImpostoIcms)item).tributo;
                        total = new GrupoIcmsTotalProduto(0.00m, 0.00m, 0m, icms102_103_300_400.CSOSN, icms102_103_300_400.vBCFCP, icms102_103_300_400.pFCP, icms102_103_300_400.vFCP, icms102_103_300_400.vBCFCPST, icms102_103_300_400.vFCPST, 0.00m, 0.00m, 0.00m);
                        break;
                    case nameof(GrupoIcmsCst201):
                        var icms201 = (GrupoIcmsCst201)((ImpostoIcms)item).tributo;
                        total = new GrupoIcmsTotalProduto(0.00m, 0.00m, 0m, icms201.CSOSN, icms201.vBCFCP, icms201.pFCP, icms201.vFCP, icms201.vBCFCPST, icms201.vFCPST, 0.00m, 0.00m, 0.00m);
                        break;
                    case nameof(GrupoIcmsCst202_203):
                        var icms202_203 = (GrupoIcmsCst202_203)((ImpostoIcms)item).tributo;
                        total = new GrupoIcmsTotalProduto(0.00m, 0.00m, 0m, icms202_203.CSOSN, icms202_203.vBCFCP, icms202_203.pFCP, icms202_203.vFCP, icms202_203.vBCFCPST, icms202_203.vFCPST, 0.00m, 0.00m, 0.00m);
                        break;
                    case nameof(GrupoIcmsCst500):
                        var icms500 = (GrupoIcmsCst500)((ImpostoIcms)item).tributo;
                        total = new GrupoIcmsTotalProduto(0.00m, 0.00m, 0m, icms500.CSOSN, icms500.vBCFCP, icms500.pFCP, icms500.vFCP, icms500.vBCFCPST, icms500.vFCPST, icms500.vFCPSTRet, icms500.pFCPSTRet, icms500.vBCFCPSTRet);
                        break;
                    case nameof(GrupoIcmsCst900):
                        var icms900 = (GrupoIcmsCst900)((ImpostoIcms)item).tributo;
                        // CSOSN 900 is the only CSOSN group that passes its own vBC, vICMS and
                        // pICMS instead of zeros.
                        total = new GrupoIcmsTotalProduto(icms900.vBC, icms900.vICMS, icms900.pICMS, icms900.CSOSN, icms900.vBCFCP, icms900.pFCP, icms900.vFCP, icms900.vBCFCPST, icms900.vFCPST, 0.00m, 0.00m, 0.00m);
                        break;
                }
            }
            // Example: a CST 00 entry with vBC 100.00 and vICMS 18.00 followed by a CST 40 entry
            // returns a total with zero base and value, since the CST 40 case ran last.
            return total;
        }
    }
}
