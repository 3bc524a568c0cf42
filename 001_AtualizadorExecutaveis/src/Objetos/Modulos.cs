/*
 * Flags choosing which OPaf modules to update, plus two derived checks over them.
 */
namespace AtualizadorExecutaveis.Objetos
{
    public class Modulos
    {
        public bool opaf { get; set; }
        public bool odav { get; set; }
        public bool opv { get; set; }
        public bool nfe { get; set; }
        public bool wsopaf { get; set; }
        public bool configuradorNfe { get; set; }

        public Modulos(bool habilitarModulos)
        {
            opaf = habilitarModulos;
            odav = habilitarModulos;
            opv = habilitarModulos;
            nfe = habilitarModulos;
            wsopaf = habilitarModulos;
            // configuradorNfe gets the opposite value: Modulos(true) sets it false, and
            // Modulos(false) sets only it true, so ValidarModuloAtivo is true either way.
            configuradorNfe = !habilitarModulos;
        }

        public bool AtualizarIntegradorWeb()
        {
            // IntegradorWeb is shared by these three modules, so it updates when any one is
            // selected.
            return (opaf || odav || opv);
        }

        public bool ValidarModuloAtivo()
        {
            return (opaf || odav || opv || nfe || wsopaf || configuradorNfe);
        }
    }
}
