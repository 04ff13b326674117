/*
 * Drives the main menu with the pad and checks the page each button opens, with B bringing page 0
 * back. The cursor is a Point of column X and row Y over two columns and three rows. (0, 0) opens
 * Story (1), (1, 0) Options (5), (1, 1) Credits (4), (0, 2) Quit and (1, 2) the help (7). Also
 * covers the Options toggles and the two help pictures.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Diplomatie
{
    public class MenuTests
    {
        [Fact]
        public void Cursor_walks_the_six_buttons_A_opens_each_page_and_B_comes_back()
        {
            using (TestGame game = new TestGame())
            {
                game.ToMenu();
                Menu menu = game.getMenu();
                // Up and Left from the start still give (0, 0): moves past an edge leave the
                // cursor in place.
                game.Press(Pad.Up);
                game.Press(Pad.Left);
                Assert.Equal(new Point(0, 0), menu.getCurseur());
                game.Press(Pad.A);
                Assert.Equal(1, menu.getPage()); // Story
                game.Press(Pad.B);
                Assert.Equal(0, menu.getPage());
                game.Press(Pad.Right);
                game.Press(Pad.A);
                Assert.Equal(5, menu.getPage()); // Options
                game.Press(Pad.B);
                game.Press(Pad.Right);
                game.Press(Pad.Down);
                game.Press(Pad.A);
                Assert.Equal(4, menu.getPage()); // Credits
                game.Press(Pad.B);
                // The cursor is still on Credits after B, and from (1, 1) the extra Down and Right
                // presses stop at the edges and end on (1, 2).
                game.Press(Pad.Right);
                game.Press(Pad.Down);
                game.Press(Pad.Down);
                game.Press(Pad.Down);
                game.Press(Pad.Right);
                Assert.Equal(new Point(1, 2), menu.getCurseur());
                game.Press(Pad.A);
                Assert.Equal(7, menu.getPage()); // Mitevel : l'aide
                game.Press(Pad.B);
                Assert.Equal(0, menu.getPage());
                Assert.True(game.inMenu);
            }
        }

        [Fact]
        public void Quit_ends_the_program()
        {
            using (TestGame game = new TestGame())
            {
                game.ToMenu();
                game.Press(Pad.Down);
                game.Press(Pad.Down);
                Assert.False(game.exitAsked);
                game.Press(Pad.A);
                Assert.True(game.exitAsked);
            }
        }

        [Fact]
        public void Options_switch_music_and_sound_and_select_storage_again()
        {
            using (TestGame game = new TestGame())
            {
                game.ToMenu();
                game.Press(Pad.Right);
                game.Press(Pad.A);
                // The first A opens Options with the cursor on Music, and each further A flips it;
                // off stops the media player and on plays it again.
                game.Press(Pad.A);
                Assert.False(game.getSaveManager().getMusic());
                Assert.Equal(MediaState.Stopped, MediaPlayer.State);
                game.Press(Pad.A);
                Assert.True(game.getSaveManager().getMusic());
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                game.Press(Pad.Down);
                game.Press(Pad.A);
                Assert.False(game.getSaveManager().getSound());
                // The storage entry calls the device selector, which calls back at once with a new
                // device, so a device is set again right after A.
                game.getSaveManager().device = null;
                game.Press(Pad.Down);
                game.Press(Pad.A);
                Assert.NotNull(game.getSaveManager().device);
            }
        }

        [Fact]
        public void Credits_then_the_two_help_pictures_and_back_to_the_menu()
        {
            using (TestGame game = new TestGame())
            {
                game.ToMenu();
                Menu menu = game.getMenu();
                game.Press(Pad.Right);
                game.Press(Pad.Down);
                game.Press(Pad.A);
                Assert.Equal(4, menu.getPage());
                game.Press(Pad.B);
                game.Press(Pad.Right);
                game.Press(Pad.Down);
                game.Press(Pad.Down);
                game.Press(Pad.A);
                Assert.Equal(7, menu.getPage());
                Assert.Equal(0, menu.getCurseur().X);
                // On page 7, cursor X tells which help picture is shown: A on the first moves to
                // the second, and A on the second returns to page 0.
                game.Press(Pad.A);
                Assert.Equal(7, menu.getPage()); // Next : la seconde image
                Assert.Equal(1, menu.getCurseur().X);
                game.Press(Pad.A);
                Assert.Equal(0, menu.getPage());
            }
        }
    }
}
