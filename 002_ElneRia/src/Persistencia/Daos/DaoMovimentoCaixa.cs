/*
 * Persistence for MovimentoCaixa using only what CrudDao provides, with no automatic COM class
 * interface.
 */
using ElneRia.Persistencia.Entidades.Pdv;
using System.Runtime.InteropServices;

namespace ElneRia.Persistencia.Daos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class DaoMovimentoCaixa : CrudDao<MovimentoCaixa>
    {    
                                 
    }
}
