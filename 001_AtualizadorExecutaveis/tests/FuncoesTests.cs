using System;
using System.IO;
using AtualizadorExecutaveis.Utils;
using Xunit;

namespace AtualizadorExecutaveis.Tests
{
    public class FuncoesTests
    {
        readonly string pasta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        string Criar(string relativo, string conteudo)
        {
            var caminho = Path.Combine(pasta, relativo);
            Directory.CreateDirectory(Path.GetDirectoryName(caminho));
            File.WriteAllText(caminho, conteudo);
            return caminho;
        }

        [Fact]
        public void CopiarEMoverDiretorios()
        {
            Criar("origem/a.txt", "a");
            Criar("origem/sub/b.txt", "b");
            Criar("destino/a.txt", "antigo");

            Funcoes.CopiarArquivosDiretorio(Path.Combine(pasta, "origem"), Path.Combine(pasta, "copia"), false);
            Assert.True(File.Exists(Path.Combine(pasta, "origem", "sub", "b.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(pasta, "copia", "sub", "b.txt")));

            Funcoes.CopiarArquivosDiretorio(Path.Combine(pasta, "origem"), Path.Combine(pasta, "destino"));
            Assert.False(Directory.Exists(Path.Combine(pasta, "origem")));
            Assert.Equal("a", File.ReadAllText(Path.Combine(pasta, "destino", "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(pasta, "destino", "sub", "b.txt")));

            var erro = Assert.Throws<Exception>(() => Funcoes.CopiarArquivosDiretorio(Path.Combine(pasta, "origem"), Path.Combine(pasta, "x")));
            Assert.Equal($"O diretório {Path.Combine(pasta, "origem")} não foi encontrado!", erro.Message);
        }

        [Fact]
        public void MoverArquivoSubstituiDestinoEFalhaEmSilencio()
        {
            var origem = Criar("novo.exe", "novo");
            var destino = Criar("app/novo.exe", "velho");

            Funcoes.MoverArquivo(origem, destino);
            Assert.Equal("novo", File.ReadAllText(destino));
            Assert.False(File.Exists(origem));
            Funcoes.MoverArquivo(origem, destino);
        }

        [Fact]
        public void DetalhamentoEDiretorios()
        {
            Assert.Equal("B", new Exception("A", new Exception("B")).GetDetalhamentoException());
            Assert.Equal("A", new Exception("A", new Exception(" ")).GetDetalhamentoException());
            Assert.Equal("C:\\App\\", Funcoes.FormatarDiretorioComContraBarra("C:\\App"));
            Assert.Equal("", Funcoes.FormatarDiretorioComContraBarra(" "));
        }
    }
}
