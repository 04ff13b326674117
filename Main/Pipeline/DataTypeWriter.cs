/*
 * Turns two plain-text formats into game content at build time. TexteImporter fills a row-major
 * grid of strings from "row column text" lines. CarteImporter fills three integer layers of a
 * square map from a character legend and a character grid. Both go through PassThroughProcessor
 * unchanged. The two writers then store the fields in a fixed order and name the runtime reader
 * and type by assembly-qualified name.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;

namespace Diplomatie
{
    /// <summary>
    /// Importe un Texte : une ligne "largeur hauteur", puis une ligne "ligne colonne texte" par case remplie
    /// </summary>
    [ContentImporter(".txt", DisplayName = "Texte Importer", DefaultProcessor = "PassThroughProcessor")]
    public class TexteImporter : ContentImporter<Texte>
    {
        public override Texte Import(string filename, ContentImporterContext context)
        {
            string[] lignes = File.ReadAllLines(filename);
            string[] taille = lignes[0].Split(' ');
            Texte t = new Texte();
            // The first number is the width, blockSize.X, which is also the row stride below.
            t.blockSize = new Point(int.Parse(taille[0]), int.Parse(taille[1]));
            t.texte = new string[t.blockSize.X * t.blockSize.Y];
            // Every cell starts as "" so a cell with no line of its own loads as an empty string,
            // not null.
            for (int i = 0; i < t.texte.Length; i++)
                t.texte[i] = "";
            for (int i = 1; i < lignes.Length; i++)
            {
                // The limit of 3 keeps any spaces inside the text together in mots[2], and lines
                // with fewer than three parts, such as blank ones, are skipped. With X = 15, a
                // line "70 10 Dialogue 70, page 3" lands at 70 * 15 + 10 = 1060.
                string[] mots = lignes[i].Split(' ', 3);
                if (mots.Length == 3)
                    t.texte[int.Parse(mots[0]) * t.blockSize.X + int.Parse(mots[1])] = mots[2];
            }
            return t;
        }
    }

    /// <summary>
    /// Importe une Carte carrée : une ligne "taille", la légende ("caractère sol deco decoTiny" par ligne),
    /// une ligne vide, puis une ligne de cases par rangée, un caractère par case
    /// </summary>
    [ContentImporter(".map", DisplayName = "Carte Importer", DefaultProcessor = "PassThroughProcessor")]
    public class CarteImporter : ContentImporter<Carte>
    {
        public override Carte Import(string filename, ContentImporterContext context)
        {
            string[] lignes = File.ReadAllLines(filename);
            int taille = int.Parse(lignes[0]);
            // The table is indexed by character code, so legend characters must be below 128, and
            // characters with no legend line leave their slot null.
            int[][] legende = new int[128][];
            int l = 1;
            // The legend ends at the first empty line, which must be there; l is left on that
            // line, and the grid starts on the next one.
            for (; lignes[l] != ""; l++)
            {
                string[] mots = lignes[l].Split(' ');
                legende[mots[0][0]] = new int[] { int.Parse(mots[1]), int.Parse(mots[2]), int.Parse(mots[3]) };
            }
            Carte c = new Carte();
            c.mapSize = new Point(taille, taille);
            c.ground = new int[taille * taille];
            c.deco = new int[taille * taille];
            c.decoTiny = new int[taille * taille];
            for (int j = 0; j < taille; j++)
            {
                for (int i = 0; i < taille; i++)
                {
                    // Row j is line l + 1 + j and column i is its i-th character, so each row
                    // needs taille characters and each character needs a legend entry, or the
                    // import throws. With taille 40, i = 3 and j = 2 go to 2 * 40 + 3 = 83 in all
                    // three layers.
                    int[] cas = legende[lignes[l + 1 + j][i]];
                    c.ground[j * taille + i] = cas[0];
                    c.deco[j * taille + i] = cas[1];
                    c.decoTiny[j * taille + i] = cas[2];
                }
            }
            return c;
        }
    }

    /// <summary>
    /// Ecrit le type de contenu Texte, dans l'ordre où TexteReader le lit
    /// </summary>
    [ContentTypeWriter]
    public class TexteWriter : ContentTypeWriter<Texte>
    {
        protected override void Write(ContentWriter output, Texte value)
        {
            output.WriteObject(value.blockSize);
            output.WriteObject(value.texte);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            // This name is resolved when the game loads the asset, so it must follow any rename of
            // TexteReader or of the Main assembly.
            return "Diplomatie.TexteReader, Main";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Diplomatie.Texte, Main";
        }
    }

    /// <summary>
    /// Ecrit le type de contenu Carte, dans l'ordre où CarteReader le lit
    /// </summary>
    [ContentTypeWriter]
    public class CarteWriter : ContentTypeWriter<Carte>
    {
        protected override void Write(ContentWriter output, Carte value)
        {
            output.WriteObject(value.mapSize);
            output.WriteObject(value.ground);
            output.WriteObject(value.deco);
            output.WriteObject(value.decoTiny);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Diplomatie.CarteReader, Main";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Diplomatie.Carte, Main";
        }
    }
}
