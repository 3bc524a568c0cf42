/*
 * Shared literal values: integer booleans, date formats, an encoding name, single-letter flags,
 * and numeric codes for MD5 kinds and stored parameters.
 */
namespace ElneRia.Utils
{
    public static class Constantes
    {
        /// <summary>
        /// Booleans are kept as integers, 1 for true and 0 for false, rather than bool.
        /// </summary>
        public const int BOOLEAN_TRUE = 1;
        public const int BOOLEAN_FALSE = 0;

        /// <summary>
        /// The QR code version is kept as the text 100, not as a number.
        /// </summary>
        public const string VERSAO_QR_CODE = "100";


        /// <summary>
        /// Classe para caracterização do xml.
        /// </summary>
        public const string ENCONDING_BRASIL = "ISO-8859-1";

        /// <summary>
        /// Formato de data padrão brasileiro
        /// </summary>
        public const string FORMATO_DATA_BR = "dd/MM/yyyy";

        /// <summary>
        /// Formato de data padrão brasileiro com horário
        /// </summary>
        public const string FORMATO_DATA_HORA_BR = "dd/MM/yyyy HH:mm:ss";

        /// <summary>
        /// Same day, month and four-digit year order as FORMATO_DATA_BR, but separated by dots
        /// instead of slashes.
        /// </summary>
        public const string FORMATO_DATA_MD5 = "dd.MM.yyyy";

        /// <summary>
        /// Single-letter status marker for cancelled records, compared as a string.
        /// </summary>
        public const string STATUS_CANCELADO = "C";

        /// <summary>
        /// The yes flag is the letter S, kept as a string.
        /// </summary>
        public const string FLAG_SIM = "S";
        /// <summary>
        /// MD5 kind codes run from 1 to 9 without gaps, one per record kind.
        /// </summary>
        public const int TP_MD5_INVENTARIO = 1;
        public const int TIPO_MD5_TRANSACAO = 2;
        public const int TIPO_MD5_CUPOM_FISCAL = 3;
        public const int TIPO_MD5_CUPOM_FISCAL_ITEM = 4;
        public const int TIPO_MD5_FORMA_PAGAMENTO = 5;
        public const int TIPO_MD5_DAV = 6;
        public const int TIPO_MD5_DAV_PRODUTOS = 7;
        public const int TIPO_MD5_PRE_VENDA = 8;
        public const int TIPO_MD5_PRE_VENDA_PRODUTOS = 9;
        /// <summary>
        /// Parameter ids 283 to 291 are consecutive; EN0680 jumps to 296, leaving 292 to 295 unused
        /// here.
        /// </summary>
        public const int PARAMETRO_MD5_EN0650 = 283;
        public const int PARAMETRO_MD5_EN0652 = 284;
        public const int PARAMETRO_MD5_EN0653 = 285;
        public const int PARAMETRO_MD5_EN0654 = 286;
        public const int PARAMETRO_MD5_EN0655 = 287;
        public const int PARAMETRO_MD5_EN0656 = 288;
        public const int PARAMETRO_MD5_EN0657 = 289;
        public const int PARAMETRO_MD5_EN0658 = 290;
        public const int PARAMETRO_MD5_EN0659 = 291;
        public const int PARAMETRO_MD5_EN0680 = 296;

        /// <summary>
        /// Stock parameters continue at 297 and 298, right after the MD5 block.
        /// </summary>
        public const int PARAMETRO_ESTOQUE_DATA_HORA_ULTIMA_ALTERACAO = 297;
        public const int PARAMETRO_ESTOQUE_DATA_HORA_ULTIMA_ALTERACAO_DIA_ANTERIOR = 298;
    }
}
