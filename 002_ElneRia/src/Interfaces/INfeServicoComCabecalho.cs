/*
 * Adds a settable message header to a service that runs Execute.
 */
using ElneRia.Classes.Wsdls;

namespace ElneRia.Interfaces
{
    public interface INfeServicoComCabecalho : INfeServicoBase
    {
        nfeCabecMsg nfeCabecMsg { get; set; }
    }
}
