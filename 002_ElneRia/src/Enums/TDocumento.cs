/*
 * Document kind, CNPJ or CPF; CNPJ is zero and so the default value.
 */
namespace ElneRia.Enums
{
    public enum TDocumento : int
    {
        CNPJ = 0,

        CPF = 1,
    }
}
