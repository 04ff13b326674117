using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Xunit;

// MonoGame n'accepte qu'un Game à la fois
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Diplomatie
{
    /// <summary>
    /// Manette virtuelle SDL : GamePad.GetState la voit comme une manette branchée
    /// </summary>
    public class Pad
    {
        /// <summary>
        /// The SDL2 shared library name on Linux. Tests need it loadable.
        /// </summary>
        const string SDL = "libSDL2-2.0.so.0";
        [DllImport(SDL)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(SDL)] static extern IntPtr SDL_JoystickOpen(int index);
        [DllImport(SDL)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        /// <summary>
        /// These numbers follow SDL's game controller button order, from A (0) to the right arrow
        /// (14).
        /// </summary>
        public const int A = 0, B = 1, X = 2, Y = 3, Back = 4, Start = 6, LB = 9, RB = 10, Up = 11, Down = 12, Left = 13, Right = 14;
        readonly IntPtr joystick;

        public Pad()
        {
            // Type 1 is an SDL game controller. It has 15 buttons so that index 14 exists, plus 6
            // axes.
            joystick = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
        }

        public void Set(int button, bool down)
        {
            // SDL picks up the new state only when events are pumped, so a Step must follow.
            SDL_JoystickSetVirtualButton(joystick, button, (byte)(down ? 1 : 0));
        }
    }

    /// <summary>
    /// Le jeu tel que Program le lance (Game1, FirstInit), avancé image par image (16 ms chacune)
    /// comme Game.Tick le fait : événements SDL, DoUpdate, DoDraw
    /// </summary>
    class TestGame : Game1
    {
        public readonly Pad[] pads;
        readonly MethodInfo pumpEvents, doUpdate, doDraw;
        readonly object platform;
        TimeSpan total;

        public TestGame(int padNb = 1)
        {
            // la sauvegarde va dans un dossier à part
            string data = Path.Combine(Path.GetTempPath(), "DungeonTales.Tests." + Guid.NewGuid().ToString("N"));
            // Must be set before the game starts. saveFile builds its path from the same variable.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            FirstInit();
            // The first frame runs the game's initialisation. After that, only Step drives frames.
            RunOneFrame();
            // These reach into MonoGame's non-public members by name. If a name changes in
            // MonoGame, the harness breaks here.
            platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
            pumpEvents = platform.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance);
            doUpdate = typeof(Game).GetMethod("DoUpdate", BindingFlags.NonPublic | BindingFlags.Instance);
            doDraw = typeof(Game).GetMethod("DoDraw", BindingFlags.NonPublic | BindingFlags.Instance);
            pads = new Pad[padNb];
            for (int i = 0; i < padNb; i++)
                pads[i] = new Pad();
            // Gives SDL two frames to report the newly attached pads.
            Step(2);
        }

        internal Data D
        {
            get { return (Data)typeof(Game1).GetField("D", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this); }
        }

        public bool exitAsked
        {
            get { return (bool)typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this); }
        }

        public void Step(int frames = 1, int ms = 16)
        {
            for (int i = 0; i < frames; i++)
            {
                // Events are pumped before Update so this frame sees the pad state set just
                // before.
                pumpEvents.Invoke(platform, null);
                // total is the time before this frame, and elapsed time is always ms.
                GameTime time = new GameTime(total, TimeSpan.FromMilliseconds(ms));
                total += TimeSpan.FromMilliseconds(ms);
                doUpdate.Invoke(this, new object[] { time });
                doDraw.Invoke(this, new object[] { time });
            }
        }

        public void Press(int button, int player = 0)
        {
            pads[player].Set(button, true);
            // Two frames held and two released, so Update sees the press and the release each for
            // at least one full frame.
            Step(2);
            pads[player].Set(button, false);
            Step(2);
        }

        public void Hold(int button, int frames, int player = 0)
        {
            pads[player].Set(button, true);
            Step(frames);
            pads[player].Set(button, false);
            // Ends with the button released, so the next Press starts from a clean state.
            Step(2);
        }

        /// <summary>Effets sonores en cours (la réserve de SoundEffect de MonoGame)</summary>
        public int soundsPlaying
        {
            get
            {
                Type pool = typeof(Microsoft.Xna.Framework.Audio.SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.SoundEffectInstancePool");
                // A non-public static list in MonoGame's pool. Its count is the number of playing
                // instances.
                return ((System.Collections.ICollection)pool.GetField("_playingInstances", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Count;
            }
        }

        /// <summary>Les trois pages d'un dialogue</summary>
        public void ReadDialogue()
        {
            Press(Pad.A);
            Press(Pad.A);
            Press(Pad.A);
        }

        /// <summary>Quand un allié est libre ("Press 'Start' to join"), Start sur la deuxième manette</summary>
        public void Join()
        {
            // Waits at most 100 frames. Start is pressed even if no ally is free.
            for (int i = 0; i < 100 && !D.friend; i++)
                Step();
            Press(Pad.Start, 1);
        }

        /// <summary>Passe le logo jusqu'à l'écran "Press A", puis A : le menu principal</summary>
        public void ToMenu()
        {
            // 300 frames is about 4.8 s, long enough to reach "Press A".
            Step(300);
            Press(Pad.A);
        }

        /// <summary>Options, depuis le menu : la musique puis le son coupés, B y revient</summary>
        public void MusicAndSoundOff()
        {
            Press(Pad.Right);
            Press(Pad.A);
            Press(Pad.A);
            Press(Pad.Down);
            Press(Pad.A);
            Press(Pad.B);
        }

        /// <summary>Story, New game : la partie commence en pause, A la lance</summary>
        public void NewStory()
        {
            ToMenu();
            Press(Pad.A);
            Press(Pad.A);
            Press(Pad.A);
        }

        /// <summary>Random depuis le menu, puis A pour sortir de la pause</summary>
        public void NewRandom()
        {
            ToMenu();
            Press(Pad.Down);
            Press(Pad.A);
            Press(Pad.A);
        }

        /// <summary>
        /// Tutoriel : le premier pas ouvre le dialogue 16, les zombis tués (persos 7 à 13) donnent le
        /// dialogue 18, puis A devant le lit (6,31) lance la nuit, qui passe au héros 3 et sauve
        /// </summary>
        public void TutorialNight()
        {
            NewStory();
            Hold(Pad.Right, 5);
            ReadDialogue();
            for (int i = 7; i <= 13; i++)
                D.getPerso().setLife(i, 0);
            Step(2);
            ReadDialogue();
            Press(Pad.A);
            // 180 frames, about 2.9 s, for the night to pass.
            Step(180);
        }

        /// <summary>Mode aléatoire : le héros va à côté d'un escalier (ou d'un lit, sur le tutoriel), se tourne vers lui et appuie sur A</summary>
        public void TakeStair()
        {
            Map map = D.getMap();
            // From neighbour 0, which is below, Up faces the stair.
            int[] toward = { Pad.Up, Pad.Right, Pad.Left, Pad.Down }; // depuis la case voisine 0 (dessous), 1, 2, 3
            // Scans column by column, and the first match wins. If nothing matches, no button is
            // pressed.
            for (int i = 0; i < mapSize.X; i++)
                for (int j = 0; j < mapSize.Y; j++)
                    for (int dir = 0; dir < 4; dir++)
                        if ((map.getGround(new Point(i, j)) == 8 || map.getDeco(i, j) == 19) && map.isFree(map.getVoisin(new Point(i, j), dir)))
                        {
                            D.teleport(D.actualHero[0], map.getVoisin(new Point(i, j), dir));
                            Press(toward[dir]);
                            Press(Pad.A);
                            return;
                        }
        }

        /// <summary>Le premier monstre en vie (camp 2)</summary>
        public int monster
        {
            get
            {
                int m = 4;
                // Starts at 4 because indices 0 to 3 are the heroes.
                while (!D.getPerso().isAlive(m) || D.getPerso().getCamp(m) != 2)
                    m++;
                return m;
            }
        }

        /// <summary>Le premier monstre devient un monstre du type donné, posé sur la case donnée</summary>
        public int PlaceMonster(int type, Point pos)
        {
            int m = monster;
            D.getPerso().setType(m, type);
            // Comes after setType, so the stats follow the new type.
            D.getPerso().setCarac(m);
            D.teleport(m, pos);
            return m;
        }

        public string saveFile
        {
            get { return Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), gameName, "DungeonTales.sav"); }
        }
    }
}
