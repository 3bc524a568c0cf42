/*
 * Card payment mode; POS is zero, so it is the default value.
 */
namespace ElneRia.Enums
{
    public enum TFormaCartao : int
    {
        POS = 0,

        TEF = 1,
    }
}
