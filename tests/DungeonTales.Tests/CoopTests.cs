/*
 * Covers two-pad play. RB and LB cycle the hero a player controls, and a second pad joins and
 * takes a hero the first player does not hold. Losing every hero except the one player 2 holds
 * still ends the game on page 2. In random mode the pause menu does not switch God Mode on, and
 * Back from the second pad removes only that player.
 */
using Xunit;

namespace Diplomatie
{
    public class CoopTests
    {
        [Fact]
        public void LB_RB_change_hero_and_Start_on_another_pad_takes_over_an_ally()
        {
            using (TestGame game = new TestGame(2))
            {
                game.NewRandom();
                Data D = game.D;
                game.Press(Pad.RB);
                Assert.Equal(1, D.actualHero[0]);
                game.Press(Pad.LB);
                Assert.Equal(0, D.actualHero[0]);
                // Joining gives player 2 a hero other than player 1's and opens dialogue 45, which
                // is read before pad 2 presses anything.
                game.Join();
                Assert.True(D.playing[1]);
                Assert.NotEqual(D.actualHero[0], D.actualHero[1]);
                Assert.Equal(45, D.dialogue);
                game.ReadDialogue();
                int ally = D.actualHero[1];
                // The 1 addresses the second pad, whose state sits at index 1 of playing and
                // actualHero; RB must skip the hero player 1 holds.
                game.Press(Pad.RB, 1);
                Assert.NotEqual(ally, D.actualHero[1]);
                Assert.NotEqual(D.actualHero[0], D.actualHero[1]);
            }
        }

        [Fact]
        public void When_the_first_players_heroes_die_beside_the_second_players_the_game_ends()
        {
            using (TestGame game = new TestGame(2))
            {
                game.NewRandom();
                Data D = game.D;
                game.Join();
                game.ReadDialogue();
                // Kills every hero but player 2's, so his living hero alone must not keep the game
                // going.
                for (int i = 0; i < 4; i++)
                    if (i != D.actualHero[1])
                        D.getPerso().setLife(i, 0);
                game.Step(2);
                Assert.True(game.inMenu);
                Assert.Equal(2, game.getMenu().getPage());
            }
        }
    }

    public class PauseTests
    {
        [Fact]
        public void Start_pauses_LB_RB_switch_God_Mode_A_goes_on_and_Back_returns_to_the_menu()
        {
            using (TestGame game = new TestGame())
            {
                game.NewStory();
                Assert.False(game.pause);
                game.Press(Pad.Start);
                Assert.True(game.pause);
                game.Press(Pad.LB);
                Assert.True(game.godMode);
                game.Press(Pad.RB);
                Assert.False(game.godMode);
                game.Press(Pad.A);
                Assert.False(game.pause);
                game.Press(Pad.Start);
                game.Press(Pad.Back);
                Assert.True(game.inMenu);
                Assert.Equal(0, game.getMenu().getPage());
                Assert.False(game.D.playing[0]);
            }
        }

        [Fact]
        public void No_God_Mode_in_random_and_Back_from_another_player_leaves_only_him()
        {
            using (TestGame game = new TestGame(2))
            {
                game.NewRandom();
                Data D = game.D;
                game.Press(Pad.Start);
                game.Press(Pad.LB);
                Assert.False(game.godMode);
                game.Press(Pad.A);
                game.Join();
                game.ReadDialogue();
                game.Press(Pad.Start, 1);
                Assert.True(game.pause);
                // Back from the second pad sets actualHero[1] to -1 and resumes play for player 1
                // without going back to the menu.
                game.Press(Pad.Back, 1);
                Assert.False(D.playing[1]);
                Assert.Equal(-1, D.actualHero[1]);
                Assert.False(game.pause);
                Assert.False(game.inMenu);
            }
        }
    }
}
