using ElneRia;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Exemplo
{
    /// <summary>
    /// Does the host program's part: creates Manager and calls the IManager methods named on the
    /// command line, each followed by its arguments ("@arquivo" is read from that file), printing
    /// each reply. While a form the library opened is on screen, runs the message loop.
    /// Ex.: mono Exemplo.exe Configurar @config.xml ConsultarStatusServico
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            IManager manager = new Manager();
            for (int i = 0; i < args.Length;)
            {
                var metodo = typeof(IManager).GetMethod(args[i++]);
                if (metodo == null)
                {
                    Console.Error.WriteLine($"Método {args[i - 1]} não existe em IManager");
                    return 1;
                }

                var argumentos = args.Skip(i).Take(metodo.GetParameters().Length)
                    .Select(a => a.StartsWith("@") ? File.ReadAllText(a.Substring(1)) : a).ToArray<object>();
                i += argumentos.Length;
                Console.WriteLine($"{metodo.Name}: {metodo.Invoke(manager, argumentos)}");
            }

            if (Application.OpenForms.Count > 0)
                Application.Run(Application.OpenForms[0]);
            return 0;
        }
    }
}
