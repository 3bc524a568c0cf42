using System.Xml.Serialization;

namespace ElneRia.Enums
{
    /// <summary>
    /// Values start at 1, so an unassigned field of this type holds 0 and has no XmlEnum mapping.
    /// </summary>
    public enum IdentificadorOperacaoCsc : int
    {
        /// <summary>
        /// Consultar o(s) CSC(s) ativos.
        /// </summary>
        [XmlEnum("1")]
        ioConsultaCscAtivos = 1,

        /// <summary>
        /// Solicitar um novo CSC para utilização em produção.
        /// </summary>
        [XmlEnum("2")]
        ioSolicitaNovoCsc = 2,

        /// <summary>
        /// Revogar CSC ativo.
        /// </summary>
        [XmlEnum("3")]
        ioRevogaCscAtivo = 3
    }
}
