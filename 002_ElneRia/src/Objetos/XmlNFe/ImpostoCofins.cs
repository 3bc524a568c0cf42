/*
 * Models a COFINS tax entry for NFe XML serialization. ImpostoCofins holds one group object, and
 * the serializer names its element after that object's runtime type. GrupoCofinsOutros and
 * ImpostoCofinsSubstituicao keep two parallel arrays: the values in tributos, and in tiposCofins
 * the element name for each value. Both arrays must keep the same length and index order. The
 * Adicionar methods set a value and its name together, so the pair stays matched.
 */
using ElneRia.Enums;
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe {
    public class ImpostoCofins {
        /// <summary>
        /// Only the four listed types map to an element name, so an object of any other type has no
        /// mapping for XmlSerializer.
        /// </summary>
        [XmlElement("COFINSAliq", typeof(GrupoCofinsAliquota))]
        [XmlElement("COFINSNT", typeof(GrupoCofinsNaoTributado))]
        [XmlElement("COFINSOutr", typeof(GrupoCofinsOutros))]
        [XmlElement("COFINSQtde", typeof(GrupoCofinsQuatidade))]
        public object tributo { get; set; }

        public ImpostoCofins() { }

        public ImpostoCofins(object cofins) {
            this.tributo = cofins;
        }
    }

    public class GrupoCofinsNaoTributado {
        public string CST { get; set; }

        public GrupoCofinsNaoTributado() { }

        public GrupoCofinsNaoTributado(string cst) {
            this.CST = cst;
        }
    }

    public class GrupoCofinsOutros {
        public string CST { get; set; }

        /// <summary>
        /// XmlChoiceIdentifier pairs tributos[i] with tiposCofins[i]. For example, after
        /// AdicionarBaseCalculo(100) and AdicionarAliquotaPercentual(7.6), the output is vBC 100
        /// followed by pCOFINS 7.6.
        /// </summary>
        [XmlElement("pCOFINS", typeof(decimal))]
        [XmlElement("qBCProd", typeof(decimal))]
        [XmlElement("vAliqProd", typeof(decimal))]
        [XmlElement("vBC", typeof(decimal))]
        [XmlChoiceIdentifier("tiposCofins")]
        public decimal[] tributos { get; set; }

        /// <summary>
        /// XmlIgnore keeps the name array itself out of the XML; the serializer reads it only to
        /// choose element names.
        /// </summary>
        [XmlElement("tiposCofins")]
        [XmlIgnore]
        public TCofins[] tiposCofins { get; set; }

        public decimal vCOFINS { get; set; }

        public GrupoCofinsOutros() {
            // Quantity then value rate by default: slot 0 serializes as qBCProd and slot 1 as
            // vAliqProd, unless the base and percentage methods set vBC and pCOFINS.
            tiposCofins = new TCofins[2] { TCofins.qBCProd, TCofins.vAliqProd };
            tributos = new decimal[2];
        }

        /// <summary>
        /// Shares slot 0 with AdicionarQuantidade; the last call wins, with its element name (vBC
        /// here, qBCProd there).
        /// </summary>
        public void AdicionarBaseCalculo(decimal valor) {
            tributos[0] = valor;
            tiposCofins[0] = TCofins.vBC;
        }

        /// <summary>
        /// Shares slot 1 with AdicionarAliquotaValor; written as pCOFINS here, vAliqProd there.
        /// </summary>
        public void AdicionarAliquotaPercentual(decimal valor) {
            tributos[1] = valor;
            tiposCofins[1] = TCofins.pCOFINS;
        }

        public void AdicionarQuantidade(decimal valor) {
            tributos[0] = valor;
            tiposCofins[0] = TCofins.qBCProd;
        }

        public void AdicionarAliquotaValor(decimal valor) {
            tributos[1] = valor;
            tiposCofins[1] = TCofins.vAliqProd;
        }
    }

    /// <summary>
    /// Has no constructor, so both arrays start null and the caller must assign them with equal
    /// lengths.
    /// </summary>
    public class ImpostoCofinsSubstituicao {
        [XmlElement("pCOFINS", typeof(decimal))]
        [XmlElement("qBCProd", typeof(decimal))]
        [XmlElement("vAliqProd", typeof(decimal))]
        [XmlElement("vBC", typeof(decimal))]
        [XmlChoiceIdentifier("tiposCofins")]
        public decimal[] tributos { get; set; }

        [XmlElement("tiposCofins")]
        [XmlIgnore]
        public TCofins[] tiposCofins { get; set; }

        public decimal vCOFINS { get; set; }
    }
}

namespace ElneRia.Objetos.XmlNFe {
    public class GrupoCofinsAliquota {
        public string CST { get; set; }
        public decimal vBC { get; set; }
        public decimal pCOFINS { get; set; }
        public decimal vCOFINS { get; set; }
    }

    public class GrupoCofinsQuatidade {
        public string CST { get; set; }
        public decimal qBCProd { get; set; }
        public decimal vAliqProd { get; set; }
        public decimal vCOFINS { get; set; }
    }
}
