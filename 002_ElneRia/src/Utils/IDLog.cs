using System;
using System.IO;
using System.Text;

namespace ElneRia.Utils
{
    /// <summary>
    /// Classe utilizada para gravar Log da DDLL
    /// </summary>
    public class IDLog
    {
        /// <summary>
        /// Indica se o log será gerado
        /// </summary>
        public static bool logAtivo = false;

        /// <summary>
        /// Grava o log da DDLL no caminho do executável local
        /// </summary>
        /// <param name="conteudo"></param>
        public static void GravarLog(string conteudo)
        {
            // Appends to MANAGER_DLL.LOG in the application directory. Errors are ignored so
            // logging can never break the caller.
            if (!logAtivo)
                return;

            try
            {
                System.IO.StreamWriter strWriter = new System.IO.StreamWriter($"{AppDomain.CurrentDomain.BaseDirectory}\\MANAGER_DLL.LOG", true, Encoding.UTF8);

                strWriter.WriteLine($"{DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")} - {conteudo}");
                strWriter.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
