/*
 * Story-mode walkthroughs on the tutorial map (4), plus LoadTests on the save they write. They
 * cover a bed that blocks the way, a three-page dialogue, the night that hands play to hero 3 and
 * saves, and trigger cells whose events move a person and change its camp. They also cover a guard
 * answering when faced and chapter screens turned by A. LoadTests quits to the menu and loads that
 * save, then tries loading with no device, no save and an unreadable save.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Diplomatie
{
    public class StoryTests
    {
        [Fact]
        public void New_game_walks_on_the_tutorial_stops_at_a_bed_and_reads_a_dialogue_in_three_pages()
        {
            using (TestGame game = new TestGame())
            {
                game.NewStory();
                Data D = game.D;
                Assert.Equal(4, D.mapNum);
                Assert.Equal(0, D.actualHero[0]);
                Assert.Equal(new Point(5, 31), D.getPerso().getCasePos(0));
                game.Hold(Pad.Right, 30); // le lit (6,31) bloque
                Assert.Equal(new Point(5, 31), D.getPerso().getCasePos(0));
                Assert.Equal(16, D.dialogue); // la case de départ déclenche l'événement 95
                // dialoguePage counts from 0, so after two A presses it is on the third and last
                // page; the next A closes the dialogue and sets dialogue to -1.
                game.Press(Pad.A);
                game.Press(Pad.A);
                Assert.Equal(2, D.dialoguePage);
                game.Press(Pad.A);
                Assert.Equal(-1, D.dialogue);
                // With the dialogue closed, Down moves the hero below row 31.
                game.Hold(Pad.Down, 60);
                Assert.True(D.getPerso().getCasePos(0).Y > 31);
            }
        }

        [Fact]
        public void Bed_starts_the_night_which_passes_to_the_next_hero_and_saves()
        {
            using (TestGame game = new TestGame())
            {
                game.TutorialNight();
                Data D = game.D;
                // LoadTests expects these same values after loading this save.
                Assert.True(D.getMapInfo().getEventDone(97));
                Assert.Equal(-1, D.transition);
                Assert.Equal(3, D.actualHero[0]);
                Assert.Equal(4, D.mapNum);
                Assert.Equal(new Point(17, 20), D.getPerso().getCasePos(3));
                Assert.Equal(0, D.getPerso().getMapNum(0));
                Assert.True(File.Exists(game.saveFile));
            }
        }

        [Fact]
        public void Trigger_cells_open_dialogues_whose_events_move_a_person_and_change_its_camp()
        {
            using (TestGame game = new TestGame())
            {
                game.TutorialNight();
                Data D = game.D;
                game.Hold(Pad.Up, 3); // Lear sur (17,20) : événement 99
                Assert.Equal(20, D.dialogue);
                // Person 14 is already at (4,25) when dialogue 20 opens, before it is read.
                Assert.Equal(new Point(4, 25), D.getPerso().getCasePos(14));
                game.ReadDialogue();
                game.Hold(Pad.Up, 55); // jusqu'à la rangée 17
                game.Hold(Pad.Left, 300); // jusqu'à (4,17) : événement 100
                Assert.Equal(21, D.dialogue);
                Assert.Equal(1, D.getPerso().getCamp(14));
            }
        }

        [Fact]
        public void Each_person_of_a_map_has_its_own_cell_and_each_guard_answers()
        {
            using (TestGame game = new TestGame())
            {
                game.NewStory();
                Data D = game.D;
                // The test switches maps by setting hero 0's map number before calling getMap.
                D.getPerso().setMapNum(0, 11);
                Assert.NotEqual(-1, D.getMap().getPerso(new Point(30, 30))); // les quatre coins
                D.getPerso().setMapNum(0, 15);
                D.teleport(0, new Point(35, 13));
                // Hero 0 stands one row below the guard, and direction 3 turns him toward it, so A
                // talks to the guard.
                D.getPerso().setDirection(0, 3);
                game.Press(Pad.A); // le garde (35,12) : événement 45
                Assert.Equal(49, D.dialogue);
                Assert.Equal(2, D.getPerso().getCamp(24));
            }
        }

        [Fact]
        public void A_turns_the_chapter_screens_until_the_chapter_ends()
        {
            using (TestGame game = new TestGame())
            {
                game.NewStory();
                Data D = game.D;
                D.setChapterAnim(0); // ce que fait l'événement 98 pour Rabia
                // Five A presses turn screens 0 to 5 and the sixth ends the chapter; from screen 8
                // a single A ends it.
                for (int i = 0; i < 5; i++)
                    game.Press(Pad.A);
                Assert.Equal(5, D.chapterAnim);
                game.Press(Pad.A);
                Assert.Equal(-1, D.chapterAnim); // fin du premier rendez-vous
                D.setChapterAnim(8); // la fin de la version d'essai
                game.Press(Pad.A);
                Assert.Equal(-1, D.chapterAnim);
            }
        }
    }

    public class LoadTests
    {
        [Fact]
        public void Load_game_brings_back_heroes_their_maps_and_the_events_done()
        {
            using (TestGame game = new TestGame())
            {
                game.TutorialNight(); // sauvé avec la musique et le son
                game.Press(Pad.Start);
                game.Press(Pad.Back);
                Assert.True(game.inMenu);
                // Music and sound are switched off after saving, so the ON values seen afterwards
                // must come from the save.
                game.MusicAndSoundOff();
                // A opens the Story page, and Down then A picks its second entry, which loads the
                // game.
                game.Press(Pad.A);
                game.Press(Pad.Down);
                game.Press(Pad.A);
                Data D = game.D;
                Assert.False(game.inMenu);
                Assert.Equal(3, D.actualHero[0]);
                Assert.Equal(4, D.mapNum);
                Assert.Equal(new Point(17, 20), D.getPerso().getCasePos(3));
                Assert.Equal(0, D.getPerso().getMapNum(0));
                Assert.True(D.getMapInfo().getEventDone(97));
                Assert.True(game.getSaveManager().getMusic());
                Assert.True(game.getSaveManager().getSound());
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
            }
        }

        [Fact]
        public void Load_without_storage_asks_for_a_device_and_without_a_living_hero_stays_in_the_menu()
        {
            using (TestGame game = new TestGame())
            {
                game.ToMenu();
                game.getSaveManager().device = null;
                game.Press(Pad.A);
                game.Press(Pad.Down);
                game.Press(Pad.A);
                Assert.True(game.inMenu); // "No storage" : A demande un périphérique
                // The selector calls back at once, so a device is set right after A.
                Assert.NotNull(game.getSaveManager().device);
                game.Press(Pad.A); // aucune sauvegarde : aucun héros en vie
                Assert.True(game.inMenu);
                Assert.Equal(1, game.getMenu().getPage());
                // A save file that cannot be read must leave the game in the menu, like a missing
                // one.
                File.WriteAllText(game.saveFile, "DungeonTales");
                game.Press(Pad.Down);
                game.Press(Pad.A); // une sauvegarde illisible : de même, et le fichier est rendu
                Assert.True(game.inMenu);
                // Opening with FileShare.None succeeds only when nothing still holds the file
                // open, so the failed load must have closed it.
                File.Open(game.saveFile, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
            }
        }
    }
}
