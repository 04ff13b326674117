/*
 * On the logo screen A does not start the game. Once ToMenu has passed the logo, the menu is on
 * page 0, a storage device is set, song 5 is selected and the media player is playing.
 */
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Diplomatie
{
    public class StartTests
    {
        [Fact]
        public void Logo_then_A_selects_storage_opens_the_menu_and_plays_its_music()
        {
            using (TestGame game = new TestGame())
            {
                game.Press(Pad.A);
                Assert.False(game.isStarted()); // le logo ne se passe pas
                game.ToMenu();
                Assert.True(game.isStarted());
                Assert.Equal(0, game.getMenu().getPage());
                Assert.NotNull(game.getSaveManager().device);
                Assert.Equal(5, game.D.getSoundManager().songNum);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
            }
        }
    }
}
