/*
 * Names the COFINS fields, numbered 0 to 3, with no XML mapping.
 */
namespace ElneRia.Enums
{
    public enum TCofins : int
    {
        pCOFINS = 0,

        qBCProd = 1,

        vAliqProd = 2,

        vBC = 3,
    }
}
