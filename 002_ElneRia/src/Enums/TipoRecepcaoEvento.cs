namespace ElneRia.Enums
{
    /// <summary>
    /// Eventos enviados a NFe
    /// </summary>
    public enum TipoRecepcaoEvento
    {
        /// <summary>
        /// Implicit values; Nenhum is 0 and is the default of an unset field.
        /// </summary>
        Nenhum,
        Cancelamento,
        CartaCorrecao,
        Epec,
    }
}
