using ElneRia.Enums;

namespace ElneRia.Classes.Utilitarias
{
    /// <summary>
    /// Formatter chosen for AM. It keeps the environment it was created for and formats as the base
    /// class does.
    /// </summary>
    public class FormataXmlAM : FormataXml
    {
        private readonly TipoAmbiente tipoAmbiente;

        public FormataXmlAM(TipoAmbiente tipoAmbiente)
        {
            this.tipoAmbiente = tipoAmbiente;
        }
    }

    /// <summary>
    /// Formatter chosen for PR; it formats as the base class does.
    /// </summary>
    public class FormataXmlPR : FormataXml
    {
    }
}
