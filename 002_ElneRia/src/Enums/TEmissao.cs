/*
 * Emission operations numbered 0 to 4 in declaration order, with no XML mapping.
 */
namespace ElneRia.Enums
{
    public enum TEmissao : int
    {
        ABERTURA_DIA = 0,

        REDUCAO = 1,

        RELATORIO_GERENCIAL = 2,

        SANGRIA = 3,

        SUPRIMENTO = 4,
    }
}
