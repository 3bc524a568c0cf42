namespace ElneRia.Enums
{
    /// <summary>
    /// Lista de web services utilizado para emissão ou consulta de notas
    /// </summary>
    public enum ServicoNFe
    {
        /// <summary>
        /// Values are implicit by position, so inserting a member renumbers every member after it.
        /// </summary>
        RecepcaoEvento,
        NfeRecepcao,
        NfeRetRecepcao,
        NfeConsultaCadastro,
        NfeInutilizacao,
        NfeConsultaProtocolo,
        NfeStatusServico,
        NFeAutorizacao,
        NFeRetAutorizacao,
        NFeDistribuicaoDFe,
        NfeConsultaDest,
        NfeDownloadNF,
        NfceAdministracaoCSC,
    }
}
