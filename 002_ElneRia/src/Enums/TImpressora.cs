/*
 * Printer brands numbered 0 to 3; BEMATECH, being zero, is the default.
 */
namespace ElneRia.Enums
{
    public enum TImpressora : int
    {
        BEMATECH = 0,

        DARUMA = 1,

        ELGIN = 2,

        EPSON = 3,
    }
}
