/*
 * Counter names valued 0 to 9 in declaration order, with no XML mapping.
 */
namespace ElneRia.Enums
{
    public enum TContador : int
    {
        CCF = 0,

        CDC = 1,

        CER = 2,

        CFC = 3,

        COO = 4,

        CRO = 5,

        CRZ = 6,

        GNF = 7,

        GRG = 8,

        GT = 9,
     }
}
