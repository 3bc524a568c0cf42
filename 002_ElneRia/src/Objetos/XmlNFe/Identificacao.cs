/*
 * Maps the ide group of an NF-e with one property per layout tag. Coded fields are typed as enums,
 * and numbers, texts and dates are kept as primitive values set by the caller.
 */
using ElneRia.Enums;

namespace ElneRia.Objetos.XmlNFe
{
    /// <summary>
    /// ide: identification of the note. indPag exists only up to layout 3.10.
    /// </summary>
    public class Identificacao
    {
        public Estado cUF { get; set; }
        /// <summary>
        /// cNF is text, so any leading zeros survive a round trip.
        /// </summary>
        public string cNF { get; set; }
        public string natOp { get; set; }
        public IndicadorPagamento indPag { get; set; }
        public ModeloDocumento mod { get; set; }
        public int serie { get; set; }
        public long nNF { get; set; }
        /// <summary>
        /// Dates are strings written exactly as set; nothing here formats or parses them.
        /// </summary>
        public string dhEmi { get; set; }
        public string dhSaiEnt { get; set; }
        public TipoNFe tpNF { get; set; }
        public DestinoOperacao idDest { get; set; }
        public string cMunFG { get; set; }
        public TipoImpressao tpImp { get; set; }
        public TipoEmissao tpEmis { get; set; }
        /// <summary>
        /// cDV is a plain int, and nothing here computes or checks it against the rest of the key.
        /// </summary>
        public int cDV { get; set; }
        public TipoAmbiente tpAmb { get; set; }
        public FinalidadeNFe finNFe { get; set; }
        public ConsumidorFinal indFinal { get; set; }
        public PresencaComprador indPres { get; set; }
        public ProcessoEmissao procEmi { get; set; }
        public string verProc { get; set; }
    }
}
