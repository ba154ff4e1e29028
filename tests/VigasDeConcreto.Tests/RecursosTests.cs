/*
 * Extracts from the controller's source text every key it reads through an indexer on a resource
 * dictionary. It then loads each XAML resource file and fails, naming the missing keys, when any
 * is absent from its x:Key attributes. Each of the two tests pairs one dictionary name with its
 * two files. The sources are found by climbing from the test binaries to the folder that holds the
 * solution file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace VigasDeConcreto.Tests
{
    /// <summary>
    /// Every key that ControladorDeVigaDeConcreto.ConfigurarDiccionarioDeIdiomaYUnidadesEnUso reads
    /// must be in both files of its kind; a missing key stops the program at start-up.
    /// </summary>
    public class RecursosTests
    {
        /// <summary>
        /// The XAML language namespace, so Xaml + "Key" names the x:Key attribute.
        /// </summary>
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// Set when the class is first used; if no solution file is found, the exception fails
        /// every test here.
        /// </summary>
        private static readonly string Fuentes = Path.Combine(BuscaRaiz(), "VigasDeConcretoWPF");

        [Fact]
        public void LosArchivosDeIdiomaTienenTodasLasClaves()
        {
            RevisaClaves("resourceDictionaryIdioma", "IdiomaEspanolStringResources.xaml", "IdiomaInglesStringResources.xaml");
        }

        [Fact]
        public void LosArchivosDeUnidadesTienenTodasLasClaves()
        {
            RevisaClaves("resourceDictionaryUnidades", "UnidadesMetricasStringResources.xaml", "UnidadesInglesasStringResources.xaml");
        }

        private static void RevisaClaves(string diccionario, params string[] archivos)
        {
            string codigo = File.ReadAllText(Path.Combine(Fuentes, "ControladorDeVigaDeConcreto.cs"));
            // Matches the dictionary name, a bracket and a quoted key, with optional whitespace
            // between them; group 1 is the key, and duplicates are dropped by ordinal comparison.
            var claves = Regex.Matches(codigo, diccionario + @"\s*\[\s*""([^""]+)""\s*\]")
                .Cast<Match>().Select(m => m.Groups[1].Value).Distinct(StringComparer.Ordinal).ToList();
            // Without this check, a pattern that matched nothing would let both files pass.
            Assert.NotEmpty(claves);

            foreach (string archivo in archivos)
            {
                // Only direct children of the root are read; a child without x:Key adds null.
                var presentes = XDocument.Load(Path.Combine(Fuentes, "Resources", archivo)).Root
                    .Elements().Select(e => (string)e.Attribute(Xaml + "Key")).ToHashSet(StringComparer.Ordinal);
                var faltantes = claves.Where(c => !presentes.Contains(c)).ToList();
                Assert.True(faltantes.Count == 0, archivo + " lacks: " + string.Join(", ", faltantes));
            }
        }

        private static string BuscaRaiz()
        {
            // Climbs from the output folder through each parent until the root, which has none.
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                if (File.Exists(Path.Combine(dir.FullName, "VigasDeConcreto.slnx")))
                    return dir.FullName;
            }
            throw new DirectoryNotFoundException("VigasDeConcreto.slnx not found above " + AppContext.BaseDirectory);
        }
    }
}
