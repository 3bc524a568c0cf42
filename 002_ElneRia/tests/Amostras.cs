/*
 * Builds fixed NF-e 4.00 XML strings for the tests from a 44-character access key. Chave lays out
 * the key, and Nfe reads the model and the number back out of it by position. EnviNFe, NfeProc,
 * Inutilizacao and Evento wrap that note, or their own group, and pass the text and the Id to sign
 * to Ambiente.Assinar. Every value apart from the key, the duplicate count and the freight mode is
 * fixed, so the totals and item taxes the tests look for never change.
 */
using System.Linq;

namespace ElneRia.Tests
{
    /// <summary>
    /// NF-e 4.00 samples: a note with an ICMS00 item and an ICMSSN102 item, the signed enviNFe lot,
    /// and the nfeProc that the DANFE prints.
    /// </summary>
    static class Amostras
    {
        /// <summary>
        /// Set as the default xmlns on every root element, so wrapped children such as protNFe
        /// inherit it.
        /// </summary>
        public const string Ns = "http://www.portalfiscal.inf.br/nfe";

        /// <summary>
        /// The model takes characters 20–21 and the number, padded to nine digits, takes 25–33,
        /// which is where Nfe reads them. For 105 and "55" the key holds "55", then "001", then
        /// "000000105", and it stays 44 characters long only while the number has at most nine
        /// digits.
        /// </summary>
        public static string Chave(int numero, string modelo = "55")
        {
            return $"35261211222333000181{modelo}001{numero:D9}1123456780";
        }

        public static string Nfe(string chave, int duplicatas = 2, int modFrete = 1)
        {
            var modelo = chave.Substring(20, 2);
            // int.Parse drops the padding, so "000000105" becomes 105 in nNF and nFat.
            var numero = int.Parse(chave.Substring(25, 9));
            var endereco = "<xLgr>RUA DAS FLORES</xLgr><nro>100</nro><xBairro>CENTRO</xBairro><cMun>3550308</cMun><xMun>SAO PAULO</xMun><UF>SP</UF><CEP>01001000</CEP><cPais>1058</cPais><xPais>BRASIL</xPais>";
            // Makes one dup for each i from 1 to duplicatas, with nDup padded to three digits and
            // the due month wrapping every twelve: i = 13 gives (12 % 12) + 1 = 01. Zero
            // duplicatas yields an empty string, which leaves only fat inside cobr.
            var dups = string.Concat(Enumerable.Range(1, duplicatas).Select(i => $"<dup><nDup>{i:D3}</nDup><dVenc>2027-{(i - 1) % 12 + 1:D2}-10</dVenc><vDup>10.00</vDup></dup>"));
            // The totals follow from the two items: 100.00 + 20.00 = 120.00 vProd, plus 5.00 vIPI
            // gives a vNF of 125.00, the amount repeated in fat and pag. vBC, vICMS and vFCP come
            // from the ICMS00 item only.
            return $@"<NFe xmlns=""{Ns}""><infNFe versao=""4.00"" Id=""NFe{chave}"">"
                + $"<ide><cUF>35</cUF><cNF>12345678</cNF><natOp>VENDA</natOp><mod>{modelo}</mod><serie>1</serie><nNF>{numero}</nNF><dhEmi>2026-12-14T10:00:00-03:00</dhEmi><tpNF>1</tpNF><idDest>1</idDest><cMunFG>3550308</cMunFG><tpImp>1</tpImp><tpEmis>1</tpEmis><cDV>0</cDV><tpAmb>2</tpAmb><finNFe>1</finNFe><indFinal>1</indFinal><indPres>1</indPres><procEmi>0</procEmi><verProc>1.0</verProc></ide>"
                + $"<emit><CNPJ>11222333000181</CNPJ><xNome>EMPRESA EMITENTE LTDA</xNome><enderEmit>{endereco}</enderEmit><IE>111222333444</IE><CRT>3</CRT></emit>"
                + $"<dest><CPF>12345678909</CPF><xNome>CLIENTE DESTINATARIO</xNome><enderDest>{endereco}</enderDest><indIEDest>9</indIEDest></dest>"
                + "<det nItem=\"1\"><prod><cProd>001</cProd><cEAN>SEM GTIN</cEAN><xProd>PRODUTO TRIBUTADO</xProd><NCM>22030000</NCM><CFOP>5102</CFOP><uCom>UN</uCom><qCom>2.0000</qCom><vUnCom>50.00</vUnCom><vProd>100.00</vProd><cEANTrib>SEM GTIN</cEANTrib><uTrib>UN</uTrib><qTrib>2.0000</qTrib><vUnTrib>50.00</vUnTrib><indTot>1</indTot></prod>"
                + "<imposto><ICMS><ICMS00><orig>0</orig><CST>00</CST><modBC>3</modBC><vBC>100.00</vBC><pICMS>18.00</pICMS><vICMS>18.00</vICMS><pFCP>2.00</pFCP><vFCP>2.00</vFCP></ICMS00></ICMS>"
                + "<IPI><cEnq>999</cEnq><IPITrib><CST>50</CST><vBC>100.00</vBC><pIPI>5.00</pIPI><vIPI>5.00</vIPI></IPITrib></IPI>"
                + "<PIS><PISAliq><CST>01</CST><vBC>100.00</vBC><pPIS>1.65</pPIS><vPIS>1.65</vPIS></PISAliq></PIS><COFINS><COFINSAliq><CST>01</CST><vBC>100.00</vBC><pCOFINS>7.60</pCOFINS><vCOFINS>7.60</vCOFINS></COFINSAliq></COFINS></imposto></det>"
                + "<det nItem=\"2\"><prod><cProd>002</cProd><cEAN>SEM GTIN</cEAN><xProd>PRODUTO SIMPLES</xProd><NCM>22030000</NCM><CFOP>5102</CFOP><uCom>UN</uCom><qCom>1.0000</qCom><vUnCom>20.00</vUnCom><vProd>20.00</vProd><cEANTrib>SEM GTIN</cEANTrib><uTrib>UN</uTrib><qTrib>1.0000</qTrib><vUnTrib>20.00</vUnTrib><indTot>1</indTot></prod>"
                + "<imposto><ICMS><ICMSSN102><orig>0</orig><CSOSN>102</CSOSN></ICMSSN102></ICMS><PIS><PISNT><CST>07</CST></PISNT></PIS><COFINS><COFINSNT><CST>07</CST></COFINSNT></COFINS></imposto></det>"
                + "<total><ICMSTot><vBC>100.00</vBC><vICMS>18.00</vICMS><vICMSDeson>0.00</vICMSDeson><vFCP>2.00</vFCP><vBCST>0.00</vBCST><vST>0.00</vST><vFCPST>0.00</vFCPST><vFCPSTRet>0.00</vFCPSTRet><vProd>120.00</vProd><vFrete>0.00</vFrete><vSeg>0.00</vSeg><vDesc>0.00</vDesc><vII>0.00</vII><vIPI>5.00</vIPI><vIPIDevol>0.00</vIPIDevol><vPIS>1.65</vPIS><vCOFINS>7.60</vCOFINS><vOutro>0.00</vOutro><vNF>125.00</vNF></ICMSTot></total>"
                + $"<transp><modFrete>{modFrete}</modFrete><transporta><CNPJ>99888777000166</CNPJ><xNome>TRANSPORTADORA RAPIDA</xNome><UF>SP</UF></transporta><vol><qVol>2</qVol><esp>CAIXA</esp><pesoL>10.500</pesoL><pesoB>11.000</pesoB></vol></transp>"
                + $"<cobr><fat><nFat>{numero}</nFat><vOrig>125.00</vOrig><vDesc>0.00</vDesc><vLiq>125.00</vLiq></fat>{dups}</cobr>"
                + "<pag><detPag><tPag>15</tPag><vPag>125.00</vPag></detPag></pag>"
                + "<infAdic><infCpl>PEDIDO 4321 - ENTREGAR NA PORTARIA</infCpl></infAdic>"
                + "</infNFe></NFe>";
        }

        public static string EnviNFe(string chave, string indSinc = "0")
        {
            var lote = $@"<enviNFe xmlns=""{Ns}"" versao=""4.00""><idLote>1</idLote><indSinc>{indSinc}</indSinc>{Nfe(chave)}</enviNFe>";
            // The Id passed is the infNFe Id, so the reference points at the note inside the lot,
            // not at enviNFe.
            return Ambiente.Assinar(lote, $"NFe{chave}");
        }

        public static string Inutilizacao(int inicio, int fim, string justificativa = "Numeracao pulada por falha do sistema", string versao = "4.00")
        {
            // {1:D2} writes the constant 1 as "01", and each range end is padded to nine digits,
            // so inicio 5 and fim 7 add "000000005000000007". versao changes the root attribute
            // only, never this Id.
            var id = $"ID352611222333000181550{1:D2}{inicio:D9}{fim:D9}";
            return Ambiente.Assinar($@"<inutNFe xmlns=""{Ns}"" versao=""{versao}""><infInut Id=""{id}""><tpAmb>2</tpAmb><xServ>INUTILIZAR</xServ><cUF>35</cUF><ano>26</ano><CNPJ>11222333000181</CNPJ><mod>55</mod><serie>1</serie><nNFIni>{inicio}</nNFIni><nNFFin>{fim}</nNFFin><xJust>{justificativa}</xJust></infInut></inutNFe>", id);
        }

        public static string Evento(string chave, string tipo, string detalhe, int sequencia = 1)
        {
            // The sequence is padded to two digits in the Id but written unpadded in nSeqEvento.
            var id = $"ID{tipo}{chave}{sequencia:D2}";
            return Ambiente.Assinar($@"<envEvento xmlns=""{Ns}"" versao=""1.00""><idLote>1</idLote><evento versao=""1.00""><infEvento Id=""{id}""><cOrgao>35</cOrgao><tpAmb>2</tpAmb><CNPJ>11222333000181</CNPJ><chNFe>{chave}</chNFe><dhEvento>2026-12-14T11:00:00-03:00</dhEvento><tpEvento>{tipo}</tpEvento><nSeqEvento>{sequencia}</nSeqEvento><verEvento>1.00</verEvento><detEvento versao=""1.00"">{detalhe}</detEvento></infEvento></evento></envEvento>", id);
        }

        public static string NfeProc(string chave, int duplicatas = 2, int modFrete = 1)
        {
            // Only the note is signed, before protNFe is appended, so the protocol stays outside
            // the signed content.
            var nfe = Ambiente.Assinar(Nfe(chave, duplicatas, modFrete), $"NFe{chave}");
            return $@"<nfeProc xmlns=""{Ns}"" versao=""4.00"">{nfe}<protNFe versao=""4.00""><infProt><tpAmb>2</tpAmb><chNFe>{chave}</chNFe><dhRecbto>2026-12-14T10:01:00-03:00</dhRecbto><nProt>135260000000123</nProt><cStat>100</cStat><xMotivo>Autorizado o uso da NF-e</xMotivo><xMsg>Nota|de teste</xMsg></infProt></protNFe></nfeProc>";
        }
    }
}
