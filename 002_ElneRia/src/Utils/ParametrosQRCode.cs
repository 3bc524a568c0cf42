namespace ElneRia.Utils
{
    /// <summary>
    /// Classe para Geração de QRCODE
    /// </summary>
    public class ParametrosQRCode
    {
        /// <summary>
        /// Ambiente do documento, 1 - produção // 2 - homologação
        /// </summary>
        public string ambiente { get; set; }
        /// <summary>
        /// Código do contribuinte Fornecido pela SEFAZ
        /// </summary>
        public string csc { get; set; }
        /// <summary>
        /// Fornecido pela SEFAZ ou Link de consulta
        /// </summary>
        public string token { get; set; }
        /// <summary>
        /// Parâmetro fixo
        /// </summary>
        public string urlQrCode { get; set; }
        /// <summary>
        /// Tag digest value do xml
        /// </summary>
        public string digestValue { get; set; }
        /// <summary>
        /// Chave atribuida ao documento fiscal
        /// </summary>
        public string chave { get; set; }
        /// <summary>
        /// CPF ou CNPJ do cliente
        /// </summary>
        public string cpfCnpj { get; set; }
        /// <summary>
        /// Data de emissão do documento
        /// </summary>
        public string dataEmissaoFormatada { get; set; }
        /// <summary>
        /// Valor total da nfe em  Reais
        /// </summary>
        public string totalNfe { get; set; }
        /// <summary>
        /// Valor total de ICMS em Reais
        /// </summary>
        public string TotalIcms { get; set; }
    }
}
