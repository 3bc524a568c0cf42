/*
 * SAT device brands numbered 0 to 4, with no XML mapping.
 */
namespace ElneRia.Enums
{
    public enum TSat : int
    {
        BEMATECH = 0,

        DIMEP = 1,

        ELGIN = 2,

        TANCA = 3,

        IDBRASIL = 4,
    }
}
