/*
 * PIS field selectors numbered 0 to 3, matching the TCofins member names.
 */
namespace ElneRia.Enums
{
    public enum TPis : int
    {
        pPIS = 0,

        qBCProd = 1,

        vAliqProd = 2,

        vBC = 3,
    }
}
