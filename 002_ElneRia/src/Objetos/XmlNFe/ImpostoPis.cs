using ElneRia.Enums;
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe {
    public class ImpostoPis {
        /// <summary>
        /// The runtime type of tributo selects PISAliq, PISNT, PISOutr or PISQtde; unlisted types
        /// make serialization throw.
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
        /// Names come from tipoPis slot by slot; the two arrays must stay the same length and in
        /// step.
        /// </summary>
        [XmlElement("qBCProd", typeof(decimal))]
        [XmlElement("vAliqProd", typeof(decimal))]
        [XmlChoiceIdentifier("tipoPis")]
        public decimal[] tributos { get; set; }

        [XmlElement("tipoPis")]
        [XmlIgnore]
        public TPis[] tipoPis { get; set; }

        public decimal vPIS { get; set; }

        public GrupoPisOutros() {
            // Slot 0 is always written as qBCProd and slot 1 as vAliqProd.
            tipoPis = new TPis[2] { TPis.qBCProd, TPis.vAliqProd };
            tributos = new decimal[2];
        }

        /// <summary>
        /// Writes the same slot as AdicionarQuantidade, so only the later value survives.
        /// </summary>
        public void AdicionarBaseCalculo(decimal valor) {
            tributos[0] = valor;
        }

        /// <summary>
        /// Writes the same slot as AdicionarAliquotaValor, serialized as vAliqProd.
        /// </summary>
        public void AdicionarAliquotaPercentual(decimal valor) {
            tributos[1] = valor;
        }

        public void AdicionarQuantidade(decimal valor) {
            tributos[0] = valor;
        }

        public void AdicionarAliquotaValor(decimal valor) {
            tributos[1] = valor;
        }
    }

    public class ImpostoPisSubstituicao {
        [XmlElement("pPIS", typeof(string))]
        [XmlElement("qBCProd", typeof(string))]
        [XmlElement("vAliqProd", typeof(string))]
        [XmlElement("vBC", typeof(string))]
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
