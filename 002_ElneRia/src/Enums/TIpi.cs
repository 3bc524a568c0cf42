/*
 * IPI field selectors numbered 0 to 3, with no XML serialization attributes.
 */
namespace ElneRia.Enums
{
    public enum TIpi : int
    {
        pIPI = 0,

        qUnid = 1,

        vBC = 2,

        vUnid = 3,
    }
}
