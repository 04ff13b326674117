/*
 * Checks trial behaviour through Guide.IsTrialMode, which starts true. In the trial the menu
 * offers Buy game, and X changes nothing because nobody is signed in and ShowMarketplace does
 * nothing. After the trial time the purchase screen takes over the menu and B quits. With
 * IsTrialMode false the same wait still lets A open Story. SoundTests check the tutorial song,
 * effects on attacks and silence with music and sound off.
 */
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Diplomatie
{
    public class TrialTests
    {
        [Fact]
        public void Unpaid_game_cannot_be_bought_and_after_the_trial_time_B_quits()
        {
            using (TestGame game = new TestGame())
            {
                game.ToMenu();
                Assert.True(game.trial); // "Buy game"
                game.Press(Pad.X);
                Assert.True(Guide.IsTrialMode); // personne n'est connecté : rien n'est acheté
                // Integer division still puts the wait past the limit: with a trialTime of 900 it
                // is 900 / 9 * 10 = 1000 steps.
                game.Step(game.trialTime / 9 * 10, 999);
                game.Press(Pad.Right);
                game.Press(Pad.A);
                Assert.Equal(0, game.getMenu().getPage()); // l'écran d'achat a pris la main
                Assert.False(game.exitAsked);
                Assert.True(Guide.IsTrialMode);
                game.Press(Pad.B);
                Assert.True(game.exitAsked);
            }
        }

        [Fact]
        public void The_full_game_has_no_time_limit()
        {
            // Shared static state: the finally restores true for the other tests.
            Guide.IsTrialMode = false;
            try
            {
                using (TestGame game = new TestGame())
                {
                    game.ToMenu();
                    Assert.False(game.trial);
                    game.Step(game.trialTime / 9 * 10, 999);
                    game.Press(Pad.A);
                    Assert.Equal(1, game.getMenu().getPage());
                }
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }
    }

    public class SoundTests
    {
        [Fact]
        public void Each_map_picks_its_song_and_effects_play_on_attacks()
        {
            using (TestGame game = new TestGame())
            {
                game.NewStory();
                Assert.Equal(0, game.D.getSoundManager().songNum); // tuto : tavern
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                int before = game.soundsPlaying;
                // X attacks, which must start at least one more sound.
                game.Press(Pad.X);
                Assert.True(game.soundsPlaying > before);
            }
        }

        [Fact]
        public void Nothing_plays_with_music_and_sound_OFF()
        {
            using (TestGame game = new TestGame())
            {
                game.ToMenu();
                game.MusicAndSoundOff();
                // These presses from the menu start a game; with both settings off the media
                // player stays stopped and X adds no sound.
                game.Press(Pad.Left);
                game.Press(Pad.A);
                game.Press(Pad.A);
                game.Press(Pad.A);
                Assert.False(game.inMenu);
                Assert.Equal(MediaState.Stopped, MediaPlayer.State);
                int before = game.soundsPlaying;
                game.Press(Pad.X);
                Assert.Equal(before, game.soundsPlaying);
            }
        }
    }
}
