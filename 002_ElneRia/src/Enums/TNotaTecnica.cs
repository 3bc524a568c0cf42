/*
 * Technical notes; each member's Description holds display text, and NENHUM, being zero, is the
 * default value.
 */
using System.ComponentModel;

namespace ElneRia.Enums
{

    /// <summary>
    /// Nota técnica
    /// </summary>
    public enum TNotaTecnica : int
    {
        [Description("Nenhum")]
        NENHUM = 0,

        [Description("2015/002 - versão 1.10")]
        NT_2015_002 = 1,

        [Description("2015/003 - versão 1.60")]
        NT_2015_003 = 2
    }
}
