/*
 * Covers random mode. A new dungeon has four living heroes and at least four monsters, and losing
 * all the heroes ends on the score page (2). Taking a stair from difficulty 4 ends the run under
 * the trial. In the full game it leads to level 5 with a living hero and at least four monsters.
 */
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace Diplomatie
{
    public class RandomTests
    {
        [Fact]
        public void Four_heroes_and_monsters_and_death_on_the_first_level_shows_the_score()
        {
            using (TestGame game = new TestGame())
            {
                game.NewRandom();
                Data D = game.D;
                Assert.True(D.randomMap);
                for (int i = 0; i < 4; i++)
                    Assert.True(D.getPerso().isAlive(i));
                Assert.True(game.monster >= 4);
                for (int i = 0; i < 4; i++)
                    D.getPerso().setLife(i, 0);
                game.Step(2);
                Assert.True(game.inMenu);
                Assert.Equal(2, game.getMenu().getPage()); // "You died", le niveau et le score
            }
        }

        [Fact]
        public void A_stair_leads_to_the_next_level_but_the_trial_dungeon_stops_at_level_5()
        {
            using (TestGame game = new TestGame())
            {
                game.NewRandom();
                // Difficulty 4 makes the stair's next level 5, where the trial dungeon stops.
                game.D.difficulty = 4;
                game.TakeStair();
                Assert.True(game.inMenu);
                Assert.Equal(2, game.getMenu().getPage());
            }
            // IsTrialMode is shared static state that starts true; the finally restores it so
            // other tests still run as the trial.
            Guide.IsTrialMode = false;
            try
            {
                using (TestGame game = new TestGame())
                {
                    game.NewRandom();
                    game.D.difficulty = 4;
                    game.TakeStair();
                    Assert.False(game.inMenu);
                    Assert.Equal(5, game.D.difficulty);
                    Assert.True(game.D.getPerso().isAlive(game.D.actualHero[0]));
                    Assert.True(game.monster >= 4);
                }
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }
    }
}
