/*
 * Holds a product or service tax record and builds the query URL used to look it up. The fields
 * marked JsonIgnore (cnpj, tipoServico, token and unidadeMedida) are skipped by Newtonsoft.Json
 * and only feed GetUrlConsulta. The remaining fields are plain data.
 */
using Newtonsoft.Json;
using System;

namespace ElneRia.Objetos
{
    public class ProdutoIBPT
    {
        public string chave { get; set; }
        [JsonIgnore]
        public string cnpj { get; set; }
        public string codigo { get; set; }
        public string codigoInterno { get; set; }
        public string descricao { get; set; }
        public int ex { get; set; }
        public decimal estadual { get; set; }
        public string fonte { get; set; }
        public string gtin { get; set; }
        public decimal importado { get; set; }
        public decimal municipal { get; set; }
        public decimal nacional { get; set; }
        public string tipo { get; set; }
        [JsonIgnore]
        public bool tipoServico { get; set; }
        [JsonIgnore]
        public string token { get; set; }
        public string uf { get; set; }
        [JsonIgnore]
        public string unidadeMedida { get; set; }
        public string versao { get; set; }
        public string vigenciaFim { get; set; }
        public string vigenciaInicio { get; set; }

        /// <summary>
        /// The description and unit are URL encoded, so &amp;, spaces or = stay inside their
        /// values.
        /// </summary>
        public string GetUrlConsulta()
        {
            // Token, cnpj, codigo and uf are inserted unescaped. A null descricao or unidadeMedida
            // becomes an empty value, and valor is always 0.
            string url = $"token={token}&cnpj={cnpj}&codigo={codigo}&uf={uf}&ex={ex}&descricao={Uri.EscapeDataString(descricao ?? string.Empty)}&unidadeMedida={Uri.EscapeDataString(unidadeMedida ?? string.Empty)}&valor=0";
            // tipoServico selects the services endpoint. Products use the products endpoint
            // instead, with gtin=0 appended after valor.
            if (tipoServico)
            {
                return $"https://apidoni.ibpt.org.br/api/v1/servicos?{url}";
            }
            url += "&gtin=0";
            return $"https://apidoni.ibpt.org.br/api/v1/produtos?{url}";
        }
    }
}
