/*
 * Fetches MD5TabelaConcentrador rows of a single record type from the concentrator database. Each
 * call opens a fresh session and disposes it before the caller uses the list.
 */
using ElneRia.Persistencia.Entidades;
using ElneRia.Persistencia.Entidades.Pdv;
using ElneRia.Utils;
using NHibernate;
using NHibernate.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ElneRia.Persistencia.Daos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class DaoMD5TabelaConcentrador : CrudDao<MD5TabelaConcentrador>
    {
        public List<MD5TabelaConcentrador> ObterMD5TabelaTipo(int tipo)
        {
            using (ISession sessao = SessaoFactory.AbrirSessaoConcentrador())
            {
                IQueryable<MD5TabelaConcentrador> consulta = sessao.Query<MD5TabelaConcentrador>().Where(t =>
                      t.tipoRegistro == tipo);
                // When no row has this tipoRegistro, the method returns a new empty list;
                // otherwise ToList runs a second query after Count.
                if (consulta.Count() == 0)
                {
                    return new List<MD5TabelaConcentrador>();
                }
                return consulta.ToList();
            }
        }
    }
}
