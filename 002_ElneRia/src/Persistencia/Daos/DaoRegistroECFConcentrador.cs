/*
 * Stores and reads RegistroECFConcentrador rows in the concentrator database, opening a session
 * for each call.
 */
using ElneRia.Persistencia.Entidades.Concentrador;
using ElneRia.Persistencia.Entidades.Pdv;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ElneRia.Persistencia.Daos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class DaoRegistroECFConcentrador : CrudDao<RegistroECFConcentrador>
    {
        /// <summary>
        /// Saves one record in its own transaction, rolls back on failure and rethrows the inner
        /// exception when present.
        /// </summary>
        public void SalvarConcentrador(RegistroECFConcentrador ecf)
        {
            using (var sessao = SessaoFactory.AbrirSessaoConcentrador())
            {
                using (var transacao = sessao.BeginTransaction())
                {
                    try
                    {
                         sessao.SaveOrUpdate(ecf);
                        transacao.Commit();
                    }
                    catch (Exception ex)
                    {
                        transacao.Rollback();
                        throw ex.InnerException ?? ex;
                    }
                }
            }
        }

        //busca do repositores concntrador
        public List<RegistroECFConcentrador> ListarMD5()
        {
            // Returns every row ordered by numeroSequencialEcf, then numeroSerieECF. With no rows
            // it returns an empty list, never null.
            using (var sessao = SessaoFactory.AbrirSessaoConcentrador())
            {
                var registros = sessao.Query<RegistroECFConcentrador>().OrderBy(t => t.numeroSequencialEcf).ThenBy(t => t.numeroSerieECF);

                if (registros.Count() == 0)
                {
                    return new List<RegistroECFConcentrador>();
                }

                return registros.ToList();
            }
        }

        /// <summary>
        /// numeroECf must hold an integer string, and a row matches only on both that sequence
        /// number and the exact serie. Returns null when nothing matches, so callers must check the
        /// result. With several matches, the first row the database lists is returned.
        /// </summary>
        public RegistroECFConcentrador ObterECF(string numeroECf, string serie)
        {
            using (var sessao = SessaoFactory.AbrirSessaoConcentrador())
            {
                var registros = sessao.Query<RegistroECFConcentrador>().Where(t => t.numeroSequencialEcf == int.Parse(numeroECf) && t.numeroSerieECF == serie);

                if (registros.Count() == 0)
                {
                    return null;
                }

                return registros.First();
            }
        }

    }
}
