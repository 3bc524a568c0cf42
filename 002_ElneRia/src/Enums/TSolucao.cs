/*
 * Fiscal solution choice; NENHUM is 3, so the zero default is SAT, not none.
 */
namespace ElneRia.Enums
{
    public enum TSolucao : int
    {
        SAT = 0,

        NFCE = 1,

        NFE = 2,

        NENHUM = 3,
    }
}
