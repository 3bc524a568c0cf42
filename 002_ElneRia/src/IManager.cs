/*
 * COM-exposed entry point whose members all return strings and take only string arguments (XML,
 * JSON, keys, paths or URLs), so late-bound clients need no shared types beyond text.
 */
using System.Runtime.InteropServices;

namespace ElneRia
{
    /// <summary>
    /// Dual lets clients call by IDispatch name or through the vtable; vtable slots follow member
    /// order, so inserting or reordering members breaks compiled early-bound clients.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("CAFD6327-2CB8-4AF5-8052-409A874D3640")]
    [ComVisible(true)]
    public interface IManager
    {
        string Autorizar(string xmlEnvio);

        string Cancelar(string xmlEnvio);

        string CancelarReciboBlocoX(string numeroSerialCertificado, string recibo, string urlWebServiceTransmissao);

        string CartaCorrecao(string xmlEnvio);

        string Configurar(string configuracoes);

        string ConsultarNota(string chave);

        string ConsultarProdutoIBPT(string xmlDadosProduto);

        string ConsultarRecibo(string recibo);

        string ConsultarReciboBlocoX(string numeroSerialCertificado, string recibo, string urlWebServiceTransmissao);

        string ConsultarStatusServico();

        string EnviarEmail(string xml);

        string GerarPDFBoletos(string json);

        string GerarMD5(string valor);

        string GerarHash(string valor);

        string GerarQRCode(
            string xml,
            string csc,
            string token,
            string urlQRCode,
            string urlSefaz);

        string ImprimirDanfe(string xml, string caminhoLogo, string acao, string caminhoPDF);

        string Inutilizar(string xmlEnvio);

        string ObterLocalizacao(string url, string cep);

        string RealizarConcentracao(string jsonDadosConexao);

        string ReprocessarReciboBlocoX(string numeroSerialCertificado, string recibo, string urlWebServiceTransmissao);

        string TransmitirArquivoBlocoX(string numeroSerialCertificado, string caminhoArquivoXml, string urlWebServiceTransmissao);

        string TransmitirBoletos(string json);

        string ServicoConfigurado();

        string ValidarComunicaoEmail(string xml);
    }
}
