/*
 * Exercises the file helpers in Funcoes against a new temporary folder per test instance. It
 * covers recursive copy and move of directories, single-file move and copy with their error
 * messages, and the exception-detail and trailing-backslash helpers. Criar writes a file with the
 * given content, creating parent folders as needed.
 */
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

            // With false as the last argument the tree is copied and the source is left in place,
            // subfolders included.
            Funcoes.CopiarArquivosDiretorio(Path.Combine(pasta, "origem"), Path.Combine(pasta, "copia"), false);
            Assert.True(File.Exists(Path.Combine(pasta, "origem", "sub", "b.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(pasta, "copia", "sub", "b.txt")));

            // Without that argument the move merges into the existing destination, overwrites
            // a.txt and removes the emptied source.
            Funcoes.CopiarArquivosDiretorio(Path.Combine(pasta, "origem"), Path.Combine(pasta, "destino"));
            Assert.False(Directory.Exists(Path.Combine(pasta, "origem")));
            Assert.Equal("a", File.ReadAllText(Path.Combine(pasta, "destino", "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(pasta, "destino", "sub", "b.txt")));

            // A missing source folder raises a plain Exception whose message names that folder.
            var erro = Assert.Throws<Exception>(() => Funcoes.CopiarArquivosDiretorio(Path.Combine(pasta, "origem"), Path.Combine(pasta, "x")));
            Assert.Equal($"O diretório {Path.Combine(pasta, "origem")} não foi encontrado!", erro.Message);

            // A destination that cannot take the file (a folder of the same name) stops the move,
            // and the file stays in the source folder.
            var travado = Criar("travado/c.txt", "c");
            Directory.CreateDirectory(Path.Combine(pasta, "destino", "c.txt"));
            Assert.Throws<Exception>(() => Funcoes.CopiarArquivosDiretorio(Path.GetDirectoryName(travado), Path.Combine(pasta, "destino")));
            Assert.Equal("c", File.ReadAllText(travado));
        }

        [Fact]
        public void MoverArquivoSubstituiDestinoEAvisaFalha()
        {
            var origem = Criar("novo.exe", "novo");
            var destino = Criar("app/novo.exe", "velho");

            Funcoes.MoverArquivo(origem, destino);
            Assert.Equal("novo", File.ReadAllText(destino));
            Assert.False(File.Exists(origem));
            // Once the source is gone, moving it again and copying it both fail with a message
            // that starts with the source path.
            Assert.StartsWith($"Não foi possivel mover o arquivo {origem}!", Assert.Throws<Exception>(() => Funcoes.MoverArquivo(origem, destino)).Message);
            Assert.StartsWith($"Não foi possivel copiar o arquivo {origem}!", Assert.Throws<Exception>(() => Funcoes.CopiarArquivo(origem, destino)).Message);
        }

        [Fact]
        public void DetalhamentoEDiretorios()
        {
            // The innermost exception's message is returned when it has text.
            Assert.Equal("B", new Exception("A", new Exception("B")).GetDetalhamentoException());
            // A blank inner message falls back to the outer one.
            Assert.Equal("A", new Exception("A", new Exception(" ")).GetDetalhamentoException());
            // A missing trailing backslash is added; blank input yields an empty string rather
            // than a lone backslash.
            Assert.Equal("C:\\App\\", Funcoes.FormatarDiretorioComContraBarra("C:\\App"));
            Assert.Equal("", Funcoes.FormatarDiretorioComContraBarra(" "));
        }
    }
}
