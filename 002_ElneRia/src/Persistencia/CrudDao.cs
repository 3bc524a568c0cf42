/*
 * Generic NHibernate data access for any entity class: save-or-update, delete, fetch by id,
 * ordered listing and filtering on one field. Each method opens its own short-lived session from
 * SessaoFactory and disposes it before returning, so the entities it returns belong to no open
 * session. Writes run inside a transaction that is committed on success and rolled back on any
 * exception. Every caught failure is rethrown as its inner exception when one exists, otherwise as
 * itself, so callers see the underlying cause rather than the wrapper.
 */
using ElneRia.Excecoes;
using NHibernate.Criterion;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ElneRia.Persistencia
{
    /// <summary>
    /// ClassInterfaceType.None exposes the class to COM only through the interfaces it implements,
    /// here ICrud&lt;T&gt;.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CrudDao<T> : ICrud<T> where T : class
    {
        public void Salvar(T entidade)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            using (var transacao = sessao.BeginTransaction())
            {
                try
                {
                    // SaveOrUpdate lets this one method serve both new and existing entities.
                    sessao.SaveOrUpdate(entidade);
                    transacao.Commit();
                }
                catch (System.Exception ex)
                {
                    transacao.Rollback();
                    throw ex.InnerException ?? ex;
                }
            }
        }

        public void Excluir(T entidade)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            using (var transacao = sessao.BeginTransaction())
            {
                try
                {
                    sessao.Delete(entidade);
                    transacao.Commit();
                }
                catch (System.Exception ex)
                {
                    transacao.Rollback();
                    throw ex.InnerException ?? ex;
                }
            }
        }

        public T Obter(object id)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                T dto;
                try
                {
                    dto = sessao.Get<T>(id);
                }
                catch (System.Exception ex)
                {
                    throw ex.InnerException ?? ex;
                }
                // This check sits outside the try, so the InexistenteException reaches the caller
                // as is, not unwrapped.
                if (dto == null)
                {
                    throw new InexistenteException();
                }
                return dto;
            }
        }

        /// <summary>
        /// Sorts ascending by the named mapped property, defaulting to "id"; an unknown property
        /// name fails inside the try and is rethrown.
        /// </summary>
        public List<T> Listar(string campoOrdenacao ="id")
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                try
                {
                    var criteria = sessao.CreateCriteria<T>();
                    criteria.AddOrder(Order.Asc(campoOrdenacao));
                    return criteria.List<T>().ToList();
                }
                catch (System.Exception ex)
                {
                    throw ex.InnerException ?? ex;
                }
            }
        }
        
        public List<T> Filtrar(string campo, object valor, bool valorExato = false)
        {
            using (var sessao = SessaoFactory.AbrirSessao())
            {
                try
                {
                    var criteria = sessao.CreateCriteria<T>();
                    // With valorExato the field must equal the value; otherwise the value is
                    // turned into text and matched case-insensitively anywhere in the field, so
                    // "ana" matches "Mariana".
                    if (valorExato)
                    {
                        criteria.Add(Restrictions.Eq(campo, valor));
                    }
                    else
                    {
                        criteria.Add(Restrictions.InsensitiveLike(campo, valor?.ToString(), MatchMode.Anywhere));
                    }
                    return criteria.List<T>().ToList();
                }
                catch (System.Exception ex)
                {
                    throw ex.InnerException ?? ex;
                }
            }
        }
    }
}
