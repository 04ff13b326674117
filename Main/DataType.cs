/*
 * Defines text and map data and the XNA content readers that rebuild them from compiled content,
 * reading each field in a fixed order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace Diplomatie
{
    public class Texte
    {
        public Point blockSize;
        public string[] texte;
    }

    public class Carte
    {
        public Point mapSize;
        public int[] ground;
        public int[] deco;
        public int[] decoTiny;
    }

    /// <summary>
    /// Lit le type de contenu générique Texte
    /// </summary>
    public class TexteReader : ContentTypeReader<Texte>
    {
        protected override Texte Read(ContentReader input, Texte t)
        {
            // Any existing instance passed in is ignored; each read builds a new Texte.
            t = new Texte();
            // Fields must be read in the same order they were serialized, or the stream misaligns.
            t.blockSize = input.ReadObject<Point>();
            t.texte = input.ReadObject<string[]>();
            return t;
        }
    }

    public class CarteReader : ContentTypeReader<Carte>
    {
        protected override Carte Read(ContentReader input, Carte c)
        {
            c = new Carte();
            // Map size comes first, then three integer arrays in serialized order.
            c.mapSize = input.ReadObject<Point>();
            c.ground = input.ReadObject<int[]>();
            c.deco = input.ReadObject<int[]>();
            c.decoTiny = input.ReadObject<int[]>();
            return c;
        }
    }
}
