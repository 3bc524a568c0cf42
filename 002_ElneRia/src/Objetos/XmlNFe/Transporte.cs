/*
 * Maps the transp group: the freight mode, the carrier, ICMS retention on transport, the vehicle
 * and the volumes. modFrete is an int, so it is always written, as 0 when never set. The other
 * groups are written only when assigned. Each item in vol is written as its own repeated vol
 * element, and a null array writes none.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    public class Transporte
    {
        /// <summary>
        /// XmlSerializer requires this public parameterless constructor to deserialize the group.
        /// </summary>
        public Transporte()
        {
        }
        /// <summary>
        /// Chains to this() and then sets modFrete. For example, new Transporte(9) gives modFrete 9
        /// with every other group null.
        /// </summary>
        public Transporte(int modalidadeFrete) : this()
        {
            this.modFrete = modalidadeFrete;
        }

        /// <remarks/>
        public int modFrete { get; set; }

        /// <remarks/>
        public Transportadora transporta { get; set; }

        /// <remarks/>
        public RetencaoIcmsTrasporte retTransp { get; set; }

        /// <remarks/>
        public VeiculoTransporte veicTransp { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vol")]
        public Volume[] vol { get; set; }
    }

    /// <remarks/>
    public class RetencaoIcmsTrasporte
    {

        /// <remarks/>
		public decimal vServ { get; set; }
        /// <remarks/>
        public decimal vBCRet { get; set; }

        /// <remarks/>
        public decimal pICMSRet { get; set; }

        /// <remarks/>
        public decimal vICMSRet { get; set; }

        /// <remarks/>
        public int CFOP { get; set; }

        /// <remarks/>
        public string cMunFG { get; set; }
    }

    /// <remarks/>
    public class VeiculoTransporte
    {

        /// <remarks/>
        public string placa { get; set; }

        /// <remarks/>
        public string UF { get; set; }

        /// <remarks/>
        public string RNTC { get; set; }
    }

    /// <remarks/>
    public class Lacre
    {

        /// <remarks/>
        public string nLacre { get; set; }
    }
}

namespace ElneRia.Objetos.XmlNFe
{
    /// <summary>
    /// transporta: the carrier.
    /// </summary>
    public class Transportadora
    {
        /// <summary>
        /// CNPJ and CPF are independent strings: null ones are skipped, so setting only one writes
        /// only that element, while setting both writes both in the declared order.
        /// </summary>
        public string CNPJ { get; set; }
        public string CPF { get; set; }
        public string xNome { get; set; }
        public string IE { get; set; }
        public string xEnder { get; set; }
        public string xMun { get; set; }
        public string UF { get; set; }
    }

    /// <summary>
    /// vol: one group of transported volumes.
    /// </summary>
    public class Volume
    {
        /// <summary>
        /// qVol and nVol are strings, so their text is written exactly as given.
        /// </summary>
        public string qVol { get; set; }
        public string esp { get; set; }
        public string marca { get; set; }
        public string nVol { get; set; }
        /// <summary>
        /// The weights are decimals, always written, as 0 when unset. Their scale is preserved, so
        /// 1.500m is written as "1.500".
        /// </summary>
        public decimal pesoL { get; set; }
        public decimal pesoB { get; set; }
    }
}
