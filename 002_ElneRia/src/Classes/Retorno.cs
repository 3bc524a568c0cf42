/*
 * Serves as the common result object. valido holds Constantes.BOOLEAN_TRUE or BOOLEAN_FALSE,
 * alongside a message and a value, plus optional documents or concentration data that JSON leaves
 * out when null. The constructors build success results, and the AtualizarFalha overloads turn a
 * result into a failure.
 */
using ElneRia.Classes.Concentracao;
using ElneRia.Classes.Conciliacao;
using ElneRia.Utils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ElneRia.Classes.Utilitarias
{
    public class Retorno
    {
        public int valido { get; set; }
        public string mensagem { get; set; }
        public string valor { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<RetornoDTO> documentos { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DadosConcentracao dadosConcentracao { get; set; }
        
        public Retorno()
        {
            valido = Constantes.BOOLEAN_TRUE;
            mensagem = string.Empty;
            valor = string.Empty;
        }

        public bool ValidarSucesso()
        {
            return Constantes.BOOLEAN_TRUE.Equals(valido);
        }

        /// <summary>
        /// Does not chain to another constructor. AtualizarFalha sets the failure flag, uses the
        /// detail from Funcoes.GetDetalheErro as the message and leaves the value empty.
        /// </summary>
        public Retorno(Exception excecao)
        {
            AtualizarFalha(excecao);
        }

        public Retorno(List<RetornoDTO> documentos) : this()
        {
            this.documentos = documentos;
        }

        /// <summary>
        /// Passes "Sucesso" as valor, not as mensagem, and then formats the concentration dates. A
        /// null argument throws when AtualizarDatasRetorno is called on it.
        /// </summary>
        public Retorno(DadosConcentracao dadosConcentracao) : this("Sucesso")
        {
            this.dadosConcentracao = dadosConcentracao;
            dadosConcentracao.AtualizarDatasRetorno();
        }

        public Retorno(string valor = "", string mensagem = "")
        {
            valido = Constantes.BOOLEAN_TRUE;

            this.mensagem = mensagem;
            this.valor = valor;
        }

        public void AtualizarFalha(string mensagem = "", string valor = "")
        {
            valido = Constantes.BOOLEAN_FALSE;

            this.mensagem = mensagem;
            this.valor = valor;
        }

        public void AtualizarFalha(Exception excecao, string valor = "")
        {
            valido = Constantes.BOOLEAN_FALSE;

            this.mensagem = Funcoes.GetDetalheErro(excecao);
            this.valor = valor;
        }
    }
}
