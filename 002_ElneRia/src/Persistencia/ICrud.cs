/*
 * Generic internal persistence contract; Filtrar defaults to non-exact matching, and Listar orders
 * by "id" unless given another field.
 */
using System.Collections.Generic;

namespace ElneRia.Persistencia
{
    internal interface ICrud<T>
    {
        void Salvar(T entidade);

        void Excluir(T entidade);

        T Obter(object id);

        List<T> Filtrar(string campo, object valor, bool valorExato = false);

        List<T> Listar(string campoOrdenacao = "id");
    }
}
