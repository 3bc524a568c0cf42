/*
 * SOAP header carrying the state code cUF and the data version versaoDados, sent InOut by the
 * service clients that declare it.
 */
using ElneRia.Enums;
using System.Web.Services.Protocols;

namespace ElneRia.Classes.Wsdls
{
    public class nfeCabecMsg : SoapHeader
    {
        public Estado cUF { get; set; }

        public string versaoDados { get; set; }
    }
}
