/*
 * Runs the SEFAZ round trips through one configured Manager and chains their results: the nRec
 * from Autorizar feeds ConsultarRecibo, and the nProt from an authorization feeds the cancellation
 * event. Valor, Campo and Evento unwrap each reply down to the status code or field under test.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace ElneRia.Tests
{
    /// <summary>
    /// The NF-e web service jobs through Manager against the SEFAZ stand-in (stubs/sefaz.py on
    /// 127.0.0.1:8085, started by verificar.sh).
    /// </summary>
    public class SefazTests
    {
        // Note numbers and voided ranges of this run, so a stand-in still holding an earlier run's
        // notes answers as for new ones.
        static readonly int Base = new System.Random().Next(1, 900000) * 1000;

        /// <summary>
        /// Fails the test with the reply's mensagem as the reason unless valido is 1, then parses
        /// valor as XML.
        /// </summary>
        static XElement Valor(string resposta)
        {
            var json = Ambiente.Json(resposta);
            Assert.True(1 == (int)json["valido"], (string)json["mensagem"]);
            return XElement.Parse((string)json["valor"]);
        }

        /// <summary>
        /// Returns the first descendant with that local name in the NF-e namespace. First throws if
        /// there is none, so a missing field fails the test.
        /// </summary>
        static string Campo(XElement xml, string nome)
        {
            return (string)xml.Descendants(XName.Get(nome, Amostras.Ns)).First();
        }

        /// <summary>
        /// An event reply can hold several retEvento elements. Only the status of the first one is
        /// read.
        /// </summary>
        static string Evento(string resposta)
        {
            return Campo(Valor(resposta).Descendants(XName.Get("retEvento", Amostras.Ns)).First(), "cStat");
        }

        [Fact]
        public void ConsultarStatusServico()
        {
            var retorno = Valor(Ambiente.Configurado().ConsultarStatusServico());
            Assert.Equal("retConsStatServ", retorno.Name.LocalName);
            Assert.Equal("107", Campo(retorno, "cStat"));
            Assert.Equal("35", Campo(retorno, "cUF"));
        }

        [Fact]
        public void AutorizarConsultarReciboEConsultarNota()
        {
            var manager = Ambiente.Configurado();
            // Each test uses its own offset from Base (101 to 104, 500 to 520, 700 to 710), so
            // tests in one run never share a note number.
            var chave = Amostras.Chave(Base + 101);
            var envio = Valor(manager.Autorizar(Amostras.EnviNFe(chave)));
            Assert.Equal("103", Campo(envio, "cStat"));

            // The receipt number taken from the authorization reply is the only link between the
            // two calls.
            var recibo = Valor(manager.ConsultarRecibo(Campo(envio, "nRec")));
            Assert.Equal(chave, Campo(recibo, "chNFe"));
            Assert.Equal("100", Campo(recibo.Descendants(XName.Get("infProt", Amostras.Ns)).First(), "cStat"));
            var protocolo = Campo(recibo, "nProt");

            var nota = Valor(manager.ConsultarNota(chave));
            Assert.Equal("100", Campo(nota, "cStat"));
            // The protocol returned by the receipt query must be the same one the note query
            // reports.
            Assert.Equal(protocolo, Campo(nota, "nProt"));
            // A key this run never sent is answered with 217.
            Assert.Equal("217", Campo(Valor(manager.ConsultarNota(Amostras.Chave(Base + 999999))), "cStat"));
        }

        [Fact]
        public void Inutilizar()
        {
            var manager = Ambiente.Configurado();
            // Voids numbers Base+500 through Base+510 and expects 102, with the range echoed back.
            var retorno = Valor(manager.Inutilizar(Amostras.Inutilizacao(Base + 500, Base + 510)));
            Assert.Equal("102", Campo(retorno, "cStat"));
            Assert.Equal((Base + 500).ToString(), Campo(retorno, "nNFIni"));
            Assert.Equal((Base + 510).ToString(), Campo(retorno, "nNFFin"));
            // The range 505 to 520 overlaps the range just voided, so it is refused with 563.
            Assert.Equal("563", Campo(Valor(manager.Inutilizar(Amostras.Inutilizacao(Base + 505, Base + 520))), "cStat"));
        }

        [Fact]
        public void CartaCorrecaoECancelamento()
        {
            var manager = Ambiente.Configurado();
            var chave = Amostras.Chave(Base + 102);
            // In this flow the protocol number is read directly from the Autorizar reply.
            var protocolo = Campo(Valor(manager.Autorizar(Amostras.EnviNFe(chave, "1"))), "nProt");

            var correcao = Valor(manager.CartaCorrecao(Amostras.Evento(chave, "110110", "<descEvento>Carta de Correcao</descEvento><xCorrecao>Corrigir o endereco do destinatario</xCorrecao><xCondUso>Condicoes de uso</xCondUso>")));
            Assert.Equal("135", Campo(correcao.Descendants(XName.Get("retEvento", Amostras.Ns)).First(), "cStat"));
            Assert.Equal("110110", Campo(correcao, "tpEvento"));

            var cancelamento = Amostras.Evento(chave, "110111", $"<descEvento>Cancelamento</descEvento><nProt>{protocolo}</nProt><xJust>Cliente desistiu da compra</xJust>");
            // The same cancellation is sent twice. The first is accepted with 135 and the repeat
            // is refused with 573, after which the note itself reports 101.
            Assert.Equal("135", Evento(manager.Cancelar(cancelamento)));
            Assert.Equal("573", Evento(manager.Cancelar(cancelamento)));
            Assert.Equal("101", Campo(Valor(manager.ConsultarNota(chave)), "cStat"));

            var desconhecida = Amostras.Chave(Base + 103);
            // A cancellation for a key that was never authorized gets 494, even with a valid
            // protocol from another note.
            Assert.Equal("494", Evento(manager.Cancelar(Amostras.Evento(desconhecida, "110111", $"<descEvento>Cancelamento</descEvento><nProt>{protocolo}</nProt><xJust>Cliente desistiu da compra</xJust>"))));
        }

        [Fact]
        public void ClientesComCabecalhoDaVersao310()
        {
            // The same checks run for two UFs with 3.10 headers. The status reply must echo both
            // the version and the UF.
            foreach (var uf in new[] { "35", "41" })
            {
                var manager = Ambiente.Configurado(Ambiente.Configuracao(uf: uf, versao: "3.10"));
                var status = Valor(manager.ConsultarStatusServico());
                Assert.Equal("3.10", (string)status.Attribute("versao"));
                Assert.Equal(uf, Campo(status, "cUF"));
                Assert.Equal("217", Campo(Valor(manager.ConsultarNota(Amostras.Chave(Base + 888888))), "cStat"));
                // A receipt number that was never issued is answered with 106.
                Assert.Equal("106", Campo(Valor(manager.ConsultarRecibo("351000000000001")), "cStat"));
            }
        }

        [Fact]
        public void PedidoForaDoSchemaNaoEEnviado()
        {
            var manager = Ambiente.Configurado();
            // The "curta" argument makes the request break the schema, so Manager refuses it
            // locally and the message names the XSD.
            var resposta = Ambiente.Json(manager.Inutilizar(Amostras.Inutilizacao(Base + 700, Base + 710, "curta")));
            Assert.Equal(0, (int)resposta["valido"]);
            Assert.Contains("inutNFe_v4.00.xsd", (string)resposta["mensagem"]);
            Assert.Equal("102", Campo(Valor(manager.Inutilizar(Amostras.Inutilizacao(Base + 700, Base + 710))), "cStat"));

            // A letter in idLote breaks enviNFe_v4.00.xsd in the same way.
            resposta = Ambiente.Json(manager.Autorizar(Amostras.EnviNFe(Amostras.Chave(Base + 104)).Replace("<idLote>1</idLote>", "<idLote>A</idLote>")));
            Assert.Equal(0, (int)resposta["valido"]);
            Assert.Contains("enviNFe_v4.00.xsd", (string)resposta["mensagem"]);
        }
    }
}
