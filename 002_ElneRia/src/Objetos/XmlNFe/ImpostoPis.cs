/*
 * Builds PIS tax entries for NFe XML. ImpostoPis wraps one group object, and its runtime type
 * selects the element: PISAliq, PISNT, PISOutr or PISQtde. GrupoPisOutros and
 * ImpostoPisSubstituicao write a variable set of elements from two parallel arrays, with values in
 * tributos and names in tipoPis, matched by index. The Adicionar methods update both arrays at the
 * same index, so a value never loses its name.
 */
using ElneRia.Enums;
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe {
    public class ImpostoPis {
        /// <summary>
        /// A tributo whose type is outside these four has no element name mapped for the
        /// serializer.
        /// </summary>
        [XmlElement("PISAliq", typeof(GrupoPisAliquota))]
        [XmlElement("PISNT", typeof(GrupoPisIsento))]
        [XmlElement("PISOutr", typeof(GrupoPisOutros))]
        [XmlElement("PISQtde", typeof(GrupoPisQuantidade))]
        public object tributo { get; set; }

        public ImpostoPis() { }

        public ImpostoPis(object pis) {
            this.tributo = pis;
        }
    }

    public class GrupoPisIsento {
        public string CST { get; set; }

        public GrupoPisIsento() { }

        public GrupoPisIsento(string cst) {
            this.CST = cst;
        }
    }

    public class GrupoPisOutros {
        public string CST { get; set; }

        /// <summary>
        /// Each tributos[i] is written under the name in tipoPis[i]. With the constructor defaults
        /// plus AdicionarQuantidade(10) and AdicionarAliquotaValor(0.5), the output is qBCProd 10
        /// followed by vAliqProd 0.5.
        /// </summary>
        [XmlElement("pPIS", typeof(decimal))]
        [XmlElement("qBCProd", typeof(decimal))]
        [XmlElement("vAliqProd", typeof(decimal))]
        [XmlElement("vBC", typeof(decimal))]
        [XmlChoiceIdentifier("tipoPis")]
        public decimal[] tributos { get; set; }

        [XmlElement("tipoPis")]
        [XmlIgnore]
        public TPis[] tipoPis { get; set; }

        public decimal vPIS { get; set; }

        public GrupoPisOutros() {
            // Slot 0 is written as qBCProd and slot 1 as vAliqProd, unless the base and percentage
            // methods set vBC and pPIS.
            tipoPis = new TPis[2] { TPis.qBCProd, TPis.vAliqProd };
            tributos = new decimal[2];
        }

        /// <summary>
        /// Writes the same slot as AdicionarQuantidade, so only the later value survives, as vBC.
        /// </summary>
        public void AdicionarBaseCalculo(decimal valor) {
            tributos[0] = valor;
            tipoPis[0] = TPis.vBC;
        }

        /// <summary>
        /// Writes the same slot as AdicionarAliquotaValor, serialized as pPIS.
        /// </summary>
        public void AdicionarAliquotaPercentual(decimal valor) {
            tributos[1] = valor;
            tipoPis[1] = TPis.pPIS;
        }

        /// <summary>
        /// Uses slot 0, named qBCProd, and replaces any value set earlier by AdicionarBaseCalculo.
        /// </summary>
        public void AdicionarQuantidade(decimal valor) {
            tributos[0] = valor;
            tipoPis[0] = TPis.qBCProd;
        }

        public void AdicionarAliquotaValor(decimal valor) {
            tributos[1] = valor;
            tipoPis[1] = TPis.vAliqProd;
        }
    }

    /// <summary>
    /// Has no constructor, so tributos and tipoPis are null until the caller assigns arrays of
    /// equal length.
    /// </summary>
    public class ImpostoPisSubstituicao {
        [XmlElement("pPIS", typeof(decimal))]
        [XmlElement("qBCProd", typeof(decimal))]
        [XmlElement("vAliqProd", typeof(decimal))]
        [XmlElement("vBC", typeof(decimal))]
        [XmlChoiceIdentifier("tipoPis")]
        public decimal[] tributos { get; set; }

        [XmlElement("tipoPis")]
        [XmlIgnore]
        public TPis[] tipoPis { get; set; }

        public decimal vPIS { get; set; }
    }
}

namespace ElneRia.Objetos.XmlNFe {
    public class GrupoPisAliquota {
        public string CST { get; set; }
        public decimal vBC { get; set; }
        public decimal pPIS { get; set; }
        public decimal vPIS { get; set; }
    }

    public class GrupoPisQuantidade {
        public string CST { get; set; }
        public decimal qBCProd { get; set; }
        public decimal vAliqProd { get; set; }
        public decimal vPIS { get; set; }
    }
}
