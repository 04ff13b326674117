using Microsoft.Xna.Framework;
using Xunit;

namespace Diplomatie
{
    public class CombatTests
    {
        [Fact]
        public void An_arrow_kills_the_zombie_it_hits()
        {
            using (TestGame game = new TestGame())
            {
                game.NewStory();
                Personnage P = game.D.getPerso();
                game.D.teleport(7, new Point(5, 29)); // un zombi, deux cases au-dessus de Moeni
                game.Hold(Pad.X, 20);
                Assert.False(P.isAlive(7));
                // -1 means the cell is empty, so a dead person also leaves the map's cell.
                Assert.Equal(-1, game.D.getMap().getPerso(new Point(5, 29)));
            }
        }

        [Fact]
        public void The_brute_hits_the_enemy_in_front_and_breaks_its_lock()
        {
            using (TestGame game = new TestGame())
            {
                game.NewRandom();
                Data D = game.D;
                Personnage P = D.getPerso();
                // RB moves from hero 0 to hero 1, the brute.
                game.Press(Pad.RB);
                Assert.Equal(1, D.actualHero[0]);
                D.teleport(1, new Point(10, 30));
                // Direction 3 faces the cell above, where the monster is placed.
                P.setDirection(1, 3);
                int m = game.PlaceMonster(23, new Point(10, 29)); // l'archive ne bouge pas
                game.Hold(Pad.X, 25);
                // At least 10 damage is required. The life can drop further.
                Assert.True(P.getLife(m) <= P.getMaxLife(m) - 10);
                bool shown = false; // le chiffre des dégâts
                // Looks through the 8 damage slots for one showing 10 with a positive Y.
                for (int i = 0; i < 8; i++)
                    shown |= P.getDegats(m, i).X == 10 && P.getDegats(m, i).Y > 0;
                Assert.True(shown);
                game.Step(10); // la brute attend avant de bouger
                D.getMap().setDeco(new Point(9, 30), 15);
                game.Press(Pad.Left); // la serrure bloque
                // Left only turns the brute toward the lock; it does not move.
                Assert.Equal(new Point(10, 30), P.getCasePos(1));
                game.Hold(Pad.X, 5);
                // Hitting the lock removes it, and deco 0 means nothing is there.
                Assert.Equal(0, D.getMap().getDeco(new Point(9, 30)));
                D.teleport(1, new Point(0, 30));
                game.Step(10);
                game.Press(Pad.Left); // face au bord de la carte
                game.Hold(Pad.X, 25);
                // At column 0 the attack faces outside the map. The brute must stay put and
                // nothing must throw.
                Assert.Equal(new Point(0, 30), P.getCasePos(1));
            }
        }

        [Fact]
        public void An_enemy_spots_chases_and_hits_the_hero()
        {
            using (TestGame game = new TestGame())
            {
                game.NewRandom();
                Data D = game.D;
                Personnage P = D.getPerso();
                D.teleport(0, new Point(10, 30));
                int m = game.PlaceMonster(24, new Point(14, 30)); // le boss : au corps à corps, les alliés ne le tuent pas avant
                bool spotted = false, hit = false; // les alliés, autour du héros, peuvent prendre le coup
                // 300 frames is about 4.8 s at 16 ms per frame.
                for (int i = 0; i < 300 && !hit; i++)
                {
                    game.Step();
                    spotted |= P.getEnnemyFound(m) > 0;
                    for (int h = 0; h < 4; h++)
                        hit |= P.getLife(h) < P.getMaxLife(h);
                }
                Assert.True(spotted); // le "!"
                Assert.True(hit);
            }
        }

        [Fact]
        public void The_first_monster_moves_even_off_screen()
        {
            using (TestGame game = new TestGame())
            {
                game.NewRandom();
                game.D.teleport(0, new Point(2, 2));
                // Index 4 is the first slot after the four heroes.
                game.D.teleport(4, new Point(35, 35)); // le monstre de la case 4, loin de l'écran
                game.Step();
                Assert.NotEqual(new Point(-1, -1), game.D.getPerso().move(4, new Point(-1, 0)));
            }
        }

        [Fact]
        public void A_trap_hurts_who_walks_on_it_and_the_thief_lays_one()
        {
            using (TestGame game = new TestGame())
            {
                game.NewStory();
                Data D = game.D;
                Personnage P = D.getPerso();
                // Trap type 1, one cell below the starting cell (5,31).
                D.getMap().setTrap(new Point(5, 32), 1);
                game.Hold(Pad.Down, 5); // premier pas : dialogue 16
                game.ReadDialogue();
                game.Hold(Pad.Down, 20);
                Assert.Equal(new Point(5, 32), P.getCasePos(0));
                // Trap 1 costs 4 life and is used up, as the next check shows.
                Assert.Equal(P.getMaxLife(0) - 4, P.getLife(0));
                Assert.Equal(0, D.getMap().getTrap(new Point(5, 32)));
            }
            using (TestGame game = new TestGame())
            {
                game.NewRandom();
                // Two RB presses give hero 2, the thief.
                game.Press(Pad.RB);
                game.Press(Pad.RB);
                Assert.Equal(2, game.D.actualHero[0]);
                game.Hold(Pad.X, 25);
                // The thief's attack leaves a type 3 trap on its own cell.
                Assert.Equal(3, game.D.getMap().getTrap(game.D.getPerso().getCasePos(2)));
            }
        }

        [Fact]
        public void A_dead_hero_hands_over_to_the_next_and_the_story_ends_when_none_is_left()
        {
            using (TestGame game = new TestGame())
            {
                game.NewRandom();
                // In random mode a dead hero hands over to a living one. In the story, the next
                // block shows that the same death ends the game.
                game.D.getPerso().setLife(0, 0);
                game.Step(2);
                Assert.False(game.inMenu);
                Assert.NotEqual(0, game.D.actualHero[0]);
                Assert.True(game.D.getPerso().isAlive(game.D.actualHero[0]));
            }
            using (TestGame game = new TestGame())
            {
                game.NewStory();
                game.D.getPerso().setLife(0, 0);
                game.Step(2);
                Assert.True(game.inMenu);
                Assert.Equal(3, game.getMenu().getPage()); // la page Game Over
            }
        }
    }
}
