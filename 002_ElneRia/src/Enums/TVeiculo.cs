/*
 * Vehicle kinds numbered 0 to 3; balsa, being zero, is the default.
 */
namespace ElneRia.Enums
{
    public enum TVeiculo : int
    {
        balsa = 0,

        reboque = 1,

        vagao = 2,

        veicTransp = 3,
    }
}
