/*
 * Printer models valued 0 to 4; most members carry a Description attribute whose text, read by
 * reflection, differs from the member name.
 */
using System.ComponentModel;

namespace ElneRia.Enums
{
    public enum TModeloImpressora : int
    {
        [Description("Bematech - MP 4200 TH")]
        BEMATECH_MP_4200_TH = 0,

        [Description("Daruma - Mini")]
        DARUMA_MINI = 1,

        [Description("Elgin - i9")]
        ELGIN_I9 = 2,

        EPSON_TM_T20 = 3,

        [Description("")]
        NENHUM = 4,
    }
}
