/*
 * Signature context for sale, cancellation or disablement, numbered from zero.
 */
namespace ElneRia.Enums
{
    public enum TAssinatura : int
    {
        VENDA = 0,

        CANCELAMENTO = 1,

        INUTILIZACAO = 2,
    }
}
