/*
 * Loads the built dialogue, chapter and map assets through the content manager, so importers,
 * writers and runtime readers are checked together. It also checks that all 24 maps are 40 by 40
 * with three layers of equal size.
 */
using Xunit;

namespace Diplomatie
{
    public class ContentTests
    {
        [Fact]
        public void Texts_and_the_24_maps_load_through_their_readers()
        {
            using (TestGame game = new TestGame())
            {
                Texte dialogues = game.Content.Load<Texte>("event");
                Assert.Equal(15, dialogues.blockSize.X);
                Assert.Equal(71, dialogues.blockSize.Y); // dialogues 0 à 70
                Assert.Equal(15 * 71, dialogues.texte.Length);
                Assert.Equal("Dialogue 70, page 3", dialogues.texte[70 * 15 + 10]);
                // Index 4 is row 0, column 4, which is expected to hold no text.
                Assert.Equal("", dialogues.texte[4]);
                Texte chapitres = game.Content.Load<Texte>("chapter");
                Assert.Equal(5 * 9, chapitres.texte.Length);
                for (game.D.mapNum = 0; game.D.mapNum < 24; game.D.mapNum++)
                {
                    Carte carte = game.Content.Load<Carte>(game.D.getMapName());
                    Assert.Equal(40, carte.mapSize.X);
                    Assert.Equal(40 * 40, carte.ground.Length);
                    Assert.Equal(40 * 40, carte.deco.Length);
                    Assert.Equal(40 * 40, carte.decoTiny.Length);
                    // Each map must contain at least one deco 19 cell or one ground 8 cell.
                    Assert.True(System.Array.IndexOf(carte.deco, 19) >= 0 || System.Array.IndexOf(carte.ground, 8) >= 0);
                }
            }
        }
    }
}
