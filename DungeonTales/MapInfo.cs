/*
 * Builds and keeps hard-coded start tables for 24 maps: the characters placed on each map and the
 * triggers that start numbered events. It also keeps one done flag per event number. reset fills
 * the tables by setting D.mapNum to each map in turn and appending entries. loadMap copies the
 * current map's entries into D and re-applies lasting effects of finished events. checkTrigger
 * matches a tile or a wiped-out group against the current map's triggers and calls doEvent, which
 * opens dialogues, moves heroes between maps and changes camps and lives. Spawn index i on a map
 * is the D character at index i+4 throughout.
 */
using Microsoft.Xna.Framework;

namespace Diplomatie
{
    /// <summary>
    /// The constructor calls reset, which writes D.mapNum, so the Data passed in must be usable
    /// before construction finishes.
    /// </summary>
    internal class MapInfo
    {
        /// <summary>
        /// G is read only by event 98, for its trial and godMode fields.
        /// </summary>
        private Game1 G;
        /// <summary>
        /// Shared game state: the current map index (mapNum), the open dialogue and its speaker,
        /// the hero selection, and the live character list reached through getPerso.
        /// </summary>
        private Data D;
        /// <summary>
        /// Start tile per [map, spawn index]; loadMap passes it unchanged to D.addPerso.
        /// </summary>
        private Point[,] pos;
        /// <summary>
        /// Whether a spawn entry should still exist when its map is next loaded. addPerso sets it
        /// true, delete clears it, loadMap and event 25 read it.
        /// </summary>
        private bool[,] alive;
        /// <summary>
        /// type, camp, dir and level run parallel to pos: one [map, spawn index] pair picks one
        /// character's values, and loadMap passes all of them to D.addPerso. After setup,
        /// changeCamp is the only method here that rewrites one of them.
        /// </summary>
        private int[,] type;
        private int[,] camp;
        private int[,] dir;
        private int[,] level;
        /// <summary>
        /// Entry count per map. It is both the next free slot for addPerso and the loop bound for
        /// loadMap; the second dimension of the tables caps it at 50.
        /// </summary>
        private int[] mapPerso;
        /// <summary>
        /// Trigger kind per [map, trigger index]: checkTrigger compares the tile for 0 and 1, and
        /// for 2 treats triggerPos as a range of character indices.
        /// </summary>
        private int[,] triggerType;
        /// <summary>
        /// For a type 2 trigger, X and Y are the first and last D character index of the watched
        /// group, both inclusive, not a tile.
        /// </summary>
        private Point[,] triggerPos;
        /// <summary>
        /// Event number passed to doEvent and used as the index into eventDone. Several triggers
        /// may share one number, so once that event is marked done every trigger carrying it is
        /// skipped.
        /// </summary>
        private int[,] triggerEffect;
        /// <summary>
        /// Trigger count per map, the next free slot for addTrigger and the scan bound for
        /// checkTrigger and loadMap.
        /// </summary>
        private int[] mapTrigger;
        /// <summary>
        /// One flag per event number, sized 200; the highest event number this class uses is 118.
        /// </summary>
        private bool[] eventDone;
        /// <summary>
        /// Last player value passed to checkTrigger; this class only stores it.
        /// </summary>
        public int player;
        /// <summary>
        /// Set at the end of every doEvent call, including calls that change nothing. reset does
        /// not touch it.
        /// </summary>
        public int lastEvent = -1;

        public MapInfo(Game1 G, Data D)
        {
            this.G = G;
            this.D = D;
            // reset leaves D.mapNum at 4 when construction ends.
            reset();
        }

        /// <summary>
        /// Reallocating every table drops all alive flags, done flags and camp changes, which
        /// returns each map and event to its starting state. lastEvent and player keep their
        /// values.
        /// </summary>
        public void reset()
        {
            // Map indexes 0 to 23 match the 24 D.mapNum values setData writes; a section for a
            // 25th map would throw IndexOutOfRangeException in addPerso or addTrigger.
            int mapCount = 24;
            int maxPerso = 50;
            // All tables must exist before setData runs because addPerso and addTrigger index
            // straight into them. New int arrays start at zero, so mapPerso and mapTrigger begin
            // empty.
            pos = new Point[mapCount, maxPerso];
            alive = new bool[mapCount, maxPerso];
            type = new int[mapCount, maxPerso];
            camp = new int[mapCount, maxPerso];
            dir = new int[mapCount, maxPerso];
            level = new int[mapCount, maxPerso];
            mapPerso = new int[mapCount];
            int maxTrigger = 50;
            triggerType = new int[mapCount, maxTrigger];
            triggerPos = new Point[mapCount, maxTrigger];
            triggerEffect = new int[mapCount, maxTrigger];
            mapTrigger = new int[mapCount];
            // setData leaves D.mapNum at 23, the last section it fills.
            setData();
            // Allocated after setData, which neither reads nor writes done flags.
            eventDone = new bool[200];
            // Map 4 is the map init places character 0 on.
            D.mapNum = 4;
        }

        /// <summary>
        /// Each section sets D.mapNum and then appends. Call order fixes each entry's spawn index
        /// and therefore its D index (spawn + 4), which events and type 2 triggers name as plain
        /// numbers. Inserting, removing or moving an addPerso call shifts every later index on that
        /// map and quietly retargets those numbers.
        /// </summary>
        private void setData()
        {
            // Map 0 gets 40 characters and 49 triggers, one below the 50-slot cap, so one more
            // trigger fits here and a second would throw.
            D.mapNum = 0;
            addPerso(13, new Point(8, 7), 2, -1, 0);
            addPerso(12, new Point(8, 8), 2, -1, 0);
            addPerso(12, new Point(11, 7), 1, -1, 0);
            addPerso(12, new Point(11, 8), 1, -1, 0);
            addPerso(12, new Point(9, 6), 0, -1, 0);
            addPerso(12, new Point(10, 6), 0, -1, 0);
            addPerso(12, new Point(9, 9), 3, -1, 0);
            addPerso(12, new Point(10, 9), 3, -1, 0);
            addPerso(4, new Point(8, 15), 2, -1, 0);
            addPerso(5, new Point(8, 16), 2, -1, 0);
            addPerso(6, new Point(11, 15), 1, -1, -1);
            addPerso(7, new Point(11, 16), 1, -1, 0);
            addPerso(2, new Point(9, 4), 3, -1, -1);
            addPerso(10, new Point(18, 17), 1, -1, 0);
            addPerso(10, new Point(18, 16), 1, -1, 0);
            addPerso(10, new Point(18, 15), 1, -1, 0);
            addPerso(10, new Point(18, 14), 1, -1, 0);
            addPerso(10, new Point(18, 13), 1, -1, 0);
            addPerso(10, new Point(15, 17), 2, -1, 0);
            addPerso(10, new Point(15, 16), 2, -1, 0);
            addPerso(10, new Point(15, 14), 2, -1, 0);
            addPerso(10, new Point(15, 13), 2, -1, 0);
            addPerso(6, new Point(18, 4), 1, -1, -1);
            addPerso(2, new Point(17, 2), 0, -1, -1);
            addPerso(2, new Point(16, 2), 0, -1, -1);
            addPerso(8, new Point(15, 2), 0, -1, 0);
            addPerso(2, new Point(14, 2), 0, -1, -1);
            addPerso(2, new Point(17, 6), 3, -1, -1);
            addPerso(8, new Point(16, 6), 3, -1, 0);
            addPerso(2, new Point(15, 6), 3, -1, -1);
            addPerso(8, new Point(14, 6), 3, -1, 0);
            addPerso(8, new Point(13, 6), 3, -1, 0);
            addPerso(14, new Point(16, 8), 0, -1, 0);
            addPerso(14, new Point(18, 9), 1, -1, 0);
            addPerso(14, new Point(15, 9), 2, -1, 0);
            addPerso(15, new Point(2, 3), 3, -1, 0);
            addPerso(15, new Point(5, 5), 2, -1, 0);
            addPerso(15, new Point(2, 6), 2, -1, 0);
            addPerso(15, new Point(5, 6), 1, -1, 0);
            addPerso(15, new Point(4, 3), 3, -1, 0);
            // Effects 0 to 11 only open the dialogue of the same number in doEvent, and nothing
            // marks them done, so talking to these characters can repeat.
            addTrigger(1, new Point(8, 7), 11);
            addTrigger(1, new Point(8, 8), 10);
            addTrigger(1, new Point(11, 7), 10);
            addTrigger(1, new Point(11, 8), 10);
            addTrigger(1, new Point(9, 6), 10);
            addTrigger(1, new Point(10, 6), 10);
            addTrigger(1, new Point(9, 9), 10);
            addTrigger(1, new Point(10, 9), 10);
            addTrigger(1, new Point(8, 15), 9);
            addTrigger(1, new Point(8, 16), 9);
            addTrigger(1, new Point(11, 15), 9);
            addTrigger(1, new Point(11, 16), 9);
            addTrigger(1, new Point(10, 3), 7);
            addTrigger(1, new Point(9, 4), 8);
            addTrigger(1, new Point(18, 17), 6);
            addTrigger(1, new Point(18, 16), 6);
            addTrigger(1, new Point(18, 15), 6);
            addTrigger(1, new Point(18, 14), 6);
            addTrigger(1, new Point(18, 13), 6);
            addTrigger(1, new Point(15, 17), 6);
            addTrigger(1, new Point(15, 16), 6);
            addTrigger(1, new Point(15, 15), 5);
            addTrigger(1, new Point(15, 14), 6);
            addTrigger(1, new Point(15, 13), 6);
            addTrigger(1, new Point(18, 4), 4);
            addTrigger(1, new Point(17, 2), 2);
            addTrigger(1, new Point(16, 2), 2);
            addTrigger(1, new Point(15, 2), 3);
            addTrigger(1, new Point(14, 2), 2);
            addTrigger(1, new Point(13, 2), 1);
            addTrigger(1, new Point(17, 6), 2);
            addTrigger(1, new Point(16, 6), 3);
            addTrigger(1, new Point(15, 6), 2);
            addTrigger(1, new Point(14, 6), 3);
            addTrigger(1, new Point(13, 6), 3);
            addTrigger(1, new Point(16, 8), 0);
            addTrigger(1, new Point(18, 9), 0);
            addTrigger(1, new Point(15, 9), 0);
            addTrigger(1, new Point(2, 3), 12);
            addTrigger(1, new Point(5, 5), 12);
            addTrigger(1, new Point(2, 6), 12);
            addTrigger(1, new Point(5, 6), 12);
            addTrigger(1, new Point(4, 3), 12);
            // The type 0 tiles for events 15, 17, 18 and 19 at (13,18), (15,15), (10,3) and (13,2)
            // are exactly where event 98's hero-1 path teleports characters 0, 3, 2 and 1.
            addTrigger(0, new Point(13, 18), 15);
            addTrigger(1, new Point(1, 16), 16);
            addTrigger(0, new Point(15, 15), 17);
            addTrigger(0, new Point(10, 3), 18);
            addTrigger(0, new Point(13, 2), 19);
            addTrigger(0, new Point(13, 19), 27);

            // Map 1: twelve type 17 entries, D characters 4 to 15.
            D.mapNum = 1;
            addPerso(17, new Point(5, 2), 2, 2, 0);
            addPerso(17, new Point(5, 3), 2, 2, 5);
            addPerso(17, new Point(13, 6), 2, 2, 0);
            addPerso(17, new Point(18, 6), 2, 2, 0);
            addPerso(17, new Point(1, 7), 2, 2, 0);
            addPerso(17, new Point(7, 7), 2, 2, 0);
            addPerso(17, new Point(13, 7), 2, 2, 0);
            addPerso(17, new Point(18, 7), 2, 2, 0);
            addPerso(17, new Point(13, 12), 2, 2, 0);
            addPerso(17, new Point(13, 18), 2, 2, 0);
            addPerso(17, new Point(18, 12), 2, 2, 0);
            addPerso(17, new Point(18, 18), 2, 2, 0);
            // Range 4 to 15 covers all twelve entries of this map; once none is alive, event 20
            // shows dialogue 33 once.
            addTrigger(2, new Point(4, 15), 20);
            addTrigger(0, new Point(3, 2), 21);
            addTrigger(1, new Point(1, 17), 22);

            // Map 2: 37 entries. The type 14 entry at (24,25) comes first, so it is D character 4,
            // the one events 23 and 25 test, and the trigger at (24,25) sits on its tile.
            D.mapNum = 2;
            addPerso(14, new Point(24, 25), 2, -1, 0);
            addPerso(17, new Point(17, 18), 2, 2, 0);
            addPerso(17, new Point(22, 18), 2, 2, 0);
            addPerso(17, new Point(18, 15), 2, 2, 0);
            addPerso(17, new Point(22, 15), 2, 2, 0);
            addPerso(17, new Point(25, 16), 2, 2, 0);
            addPerso(17, new Point(20, 10), 2, 2, 6);
            addPerso(17, new Point(21, 10), 2, 2, 0);
            addPerso(17, new Point(21, 11), 2, 2, 0);
            addPerso(17, new Point(27, 12), 2, 2, 0);
            addPerso(17, new Point(27, 9), 2, 2, 0);
            addPerso(17, new Point(24, 4), 2, 2, 0);
            addPerso(17, new Point(20, 3), 2, 2, 0);
            addPerso(17, new Point(18, 3), 2, 2, 0);
            addPerso(17, new Point(17, 4), 2, 2, 0);
            addPerso(17, new Point(8, 6), 2, 2, 6);
            addPerso(17, new Point(12, 3), 2, 2, 0);
            addPerso(17, new Point(12, 9), 2, 2, 0);
            addPerso(17, new Point(13, 3), 2, 2, 0);
            addPerso(17, new Point(13, 9), 2, 2, 0);
            addPerso(17, new Point(12, 4), 2, 2, 0);
            addPerso(17, new Point(12, 8), 2, 2, 0);
            addPerso(17, new Point(13, 4), 2, 2, 0);
            addPerso(17, new Point(13, 8), 2, 2, 0);
            addPerso(17, new Point(2, 4), 2, 2, 0);
            addPerso(17, new Point(2, 5), 2, 2, 0);
            addPerso(17, new Point(2, 20), 2, 2, 6);
            addPerso(17, new Point(3, 20), 2, 2, 0);
            addPerso(17, new Point(2, 19), 2, 2, 0);
            addPerso(17, new Point(10, 19), 2, 2, 0);
            addPerso(17, new Point(11, 19), 2, 2, 0);
            addPerso(17, new Point(10, 18), 2, 2, 0);
            addPerso(25, new Point(4, 26), 2, 2, 5);
            addPerso(25, new Point(5, 26), 2, 2, 5);
            addPerso(25, new Point(6, 26), 2, 2, 12);
            addPerso(25, new Point(7, 26), 2, 2, 5);
            addPerso(25, new Point(8, 26), 2, 2, 5);
            addTrigger(0, new Point(5, 29), 36);
            addTrigger(1, new Point(24, 25), 23);
            addTrigger(0, new Point(26, 26), 24);
            // Worked range: X 36 to Y 40 are spawn indexes 32 to 36, the five type 25 entries
            // added last. When all five are gone, event 25 checks the alive flag of spawn 0.
            addTrigger(2, new Point(36, 40), 25);

            // Map 3: spawn 0 is the type 14 entry at (13,24), D character 4, on the same tile as
            // the event 49 trigger; events 49 and 50 both test character 4.
            D.mapNum = 3;
            addPerso(14, new Point(13, 24), 0, -1, 0);
            addPerso(19, new Point(25, 24), 0, 2, 0);
            addPerso(19, new Point(25, 25), 0, 2, 0);
            addPerso(19, new Point(26, 24), 0, 2, 0);
            addPerso(19, new Point(26, 25), 0, 2, 2);
            addPerso(19, new Point(24, 15), 0, 2, 0);
            addPerso(19, new Point(24, 16), 0, 2, 2);
            addPerso(19, new Point(25, 15), 0, 2, 2);
            addPerso(19, new Point(25, 16), 0, 2, 0);
            addPerso(19, new Point(24, 4), 0, 2, 0);
            addPerso(19, new Point(24, 5), 0, 2, 4);
            addPerso(19, new Point(25, 4), 0, 2, 0);
            addPerso(19, new Point(25, 5), 0, 2, 0);
            addPerso(19, new Point(20, 3), 0, 2, 5);
            addPerso(19, new Point(15, 4), 0, 2, 5);
            addPerso(19, new Point(10, 3), 0, 2, 5);
            addPerso(19, new Point(5, 6), 0, 2, 5);
            addPerso(19, new Point(10, 13), 0, 2, 2);
            addPerso(19, new Point(10, 14), 0, 2, 2);
            addPerso(19, new Point(10, 15), 0, 2, 2);
            addPerso(19, new Point(11, 13), 0, 2, 2);
            addPerso(19, new Point(11, 14), 0, 2, 2);
            addPerso(19, new Point(11, 15), 0, 2, 2);
            addPerso(19, new Point(12, 13), 0, 2, 2);
            addPerso(19, new Point(12, 14), 0, 2, 2);
            addPerso(19, new Point(12, 15), 0, 2, 2);
            addPerso(19, new Point(5, 20), 0, 2, 5);
            addPerso(19, new Point(0, 27), 0, 2, 10);
            addTrigger(1, new Point(13, 24), 49);
            addTrigger(0, new Point(1, 26), 50);
            addTrigger(0, new Point(1, 27), 50);
            addTrigger(0, new Point(0, 26), 27);
            addTrigger(0, new Point(0, 27), 27);
            addTrigger(0, new Point(13, 29), 51);
            addTrigger(0, new Point(14, 29), 51);

            // Map 4, the map reset selects: 21 entries and 26 triggers. init puts character 0 at
            // (5,31), the tile of the event 95 trigger below.
            D.mapNum = 4;
            addPerso(7, new Point(2, 36), 2, -1, 0);
            addPerso(5, new Point(3, 36), 1, -1, 0);
            addPerso(2, new Point(14, 34), 1, -1, -1);
            addPerso(16, new Point(5, 26), 1, 2, 0);
            addPerso(16, new Point(5, 25), 1, 2, 0);
            addPerso(16, new Point(4, 26), 1, 2, 0);
            addPerso(16, new Point(4, 25), 1, 2, 0);
            addPerso(16, new Point(6, 25), 1, 2, 0);
            addPerso(16, new Point(6, 26), 3, 2, 0);
            addPerso(16, new Point(3, 26), 2, 2, 6);
            addPerso(16, new Point(39, 39), 2, 2, 6);
            addPerso(21, new Point(5, 3), 1, 2, 0);
            addPerso(21, new Point(10, 5), 1, 2, 0);
            addPerso(21, new Point(20, 2), 1, 2, 0);
            addPerso(21, new Point(25, 3), 1, 2, 0);
            addPerso(10, new Point(27, 7), 1, 2, 0);
            addPerso(10, new Point(27, 8), 1, 2, 0);
            addPerso(10, new Point(28, 7), 1, 2, 0);
            addPerso(10, new Point(28, 8), 1, 2, 0);
            addPerso(10, new Point(29, 7), 1, 2, 0);
            addPerso(10, new Point(29, 8), 3, 2, 0);
            addTrigger(0, new Point(5, 31), 95);
            // No spawn entry stands on these tiles. Event 98 swaps which hero is on this map, and
            // the same effect appears twice more on map 4 at (33,3) and (33,4).
            addTrigger(1, new Point(6, 31), 98);
            addTrigger(1, new Point(6, 32), 98);
            addTrigger(1, new Point(4, 31), 98);
            addTrigger(1, new Point(4, 32), 98);
            addTrigger(1, new Point(3, 31), 98);
            addTrigger(1, new Point(3, 32), 98);
            addTrigger(1, new Point(1, 31), 98);
            addTrigger(1, new Point(1, 32), 98);
            addTrigger(1, new Point(3, 36), 92);
            addTrigger(1, new Point(2, 36), 93);
            addTrigger(3, new Point(7, 35), 94);
            addTrigger(1, new Point(14, 34), 96);
            // Range 7 to 13 is spawn 3 to 9, the seven type 16 entries; once all are gone, event
            // 97 fires and changes hero 0's dialogue at event 96.
            addTrigger(2, new Point(7, 13), 97);
            addTrigger(0, new Point(17, 20), 99);
            addTrigger(0, new Point(3, 17), 100);
            addTrigger(0, new Point(4, 17), 100);
            addTrigger(1, new Point(4, 24), 101);
            addTrigger(0, new Point(11, 11), 91);
            addTrigger(0, new Point(18, 22), 102);
            addTrigger(1, new Point(33, 3), 98);
            addTrigger(1, new Point(33, 4), 98);
            addTrigger(0, new Point(15, 27), 103);
            addTrigger(0, new Point(15, 28), 103);
            addTrigger(1, new Point(25, 25), 104);
            // Range 19 to 24 is spawn 15 to 20, the six type 10 entries; event 105 then unlocks
            // the later dialogues of events 92 and 93 and event 98's hero-1 path.
            addTrigger(2, new Point(19, 24), 105);

            // Map 5: 46 entries, the fullest character table. The last 23 calls repeat the tiles
            // of the first 23 in the same order, so each tile gets a type 22 entry followed by a
            // type 19 or 18 entry.
            D.mapNum = 5;
            addPerso(22, new Point(5, 5), 1, 2, 0);
            addPerso(22, new Point(10, 5), 1, 2, 4);
            addPerso(22, new Point(15, 5), 1, 2, 0);
            addPerso(22, new Point(19, 5), 1, 2, 2);
            addPerso(22, new Point(25, 5), 1, 2, 0);
            addPerso(22, new Point(30, 5), 1, 2, 4);
            addPerso(22, new Point(35, 8), 1, 2, 0);
            addPerso(22, new Point(5, 15), 1, 2, 2);
            addPerso(22, new Point(10, 15), 1, 2, 0);
            addPerso(22, new Point(15, 15), 1, 2, 4);
            addPerso(22, new Point(28, 15), 1, 2, 0);
            addPerso(22, new Point(25, 15), 1, 2, 0);
            addPerso(22, new Point(30, 15), 1, 2, 2);
            addPerso(22, new Point(36, 15), 1, 2, 0);
            addPerso(22, new Point(15, 25), 1, 2, 0);
            addPerso(22, new Point(20, 25), 1, 2, 0);
            addPerso(22, new Point(25, 25), 1, 2, 2);
            addPerso(22, new Point(30, 25), 1, 2, 0);
            addPerso(22, new Point(35, 25), 1, 2, 0);
            addPerso(22, new Point(20, 33), 1, 2, 0);
            addPerso(22, new Point(25, 35), 1, 2, 0);
            addPerso(22, new Point(30, 35), 1, 2, 2);
            addPerso(22, new Point(35, 35), 1, 2, 0);
            addPerso(19, new Point(5, 5), 1, 2, 5);
            addPerso(18, new Point(10, 5), 1, 2, 4);
            addPerso(19, new Point(15, 5), 1, 2, 5);
            addPerso(18, new Point(19, 5), 1, 2, 2);
            addPerso(19, new Point(25, 5), 1, 2, 5);
            addPerso(18, new Point(30, 5), 1, 2, 4);
            addPerso(19, new Point(35, 8), 1, 2, 10);
            addPerso(18, new Point(5, 15), 1, 2, 2);
            addPerso(19, new Point(10, 15), 1, 2, 5);
            addPerso(18, new Point(15, 15), 1, 2, 4);
            addPerso(19, new Point(28, 15), 1, 2, 5);
            addPerso(18, new Point(25, 15), 1, 2, 5);
            addPerso(19, new Point(30, 15), 1, 2, 5);
            addPerso(18, new Point(36, 15), 1, 2, 0);
            addPerso(19, new Point(15, 25), 1, 2, 5);
            addPerso(18, new Point(20, 25), 1, 2, 2);
            addPerso(19, new Point(25, 25), 1, 2, 5);
            addPerso(18, new Point(30, 25), 1, 2, 0);
            addPerso(19, new Point(35, 25), 1, 2, 5);
            addPerso(18, new Point(20, 33), 1, 2, 0);
            addPerso(19, new Point(25, 35), 1, 2, 5);
            addPerso(18, new Point(30, 35), 1, 2, 2);
            addPerso(19, new Point(35, 35), 1, 2, 0);
            addTrigger(0, new Point(0, 34), 59);
            addTrigger(1, new Point(3, 4), 60);

            // Map 6: the first eight entries are type 10 in camp 1, D characters 4 to 11, watched
            // by the type 2 trigger for event 28.
            D.mapNum = 6;
            addPerso(10, new Point(1, 30), 1, 1, 0);
            addPerso(10, new Point(1, 31), 1, 1, 0);
            addPerso(10, new Point(1, 32), 1, 1, 0);
            addPerso(10, new Point(0, 30), 1, 1, 0);
            addPerso(10, new Point(0, 31), 1, 1, 0);
            addPerso(10, new Point(0, 32), 3, 1, 0);
            addPerso(10, new Point(2, 30), 1, 1, 0);
            addPerso(10, new Point(2, 32), 3, 1, 0);
            addPerso(18, new Point(7, 37), 1, 2, 2);
            addPerso(18, new Point(15, 30), 1, 2, 0);
            addPerso(18, new Point(25, 30), 1, 2, 0);
            addPerso(18, new Point(38, 38), 1, 2, 2);
            addPerso(18, new Point(36, 21), 1, 2, 0);
            addPerso(18, new Point(29, 15), 1, 2, 0);
            addPerso(18, new Point(20, 20), 1, 2, 0);
            addPerso(18, new Point(12, 17), 1, 2, 0);
            addPerso(18, new Point(12, 16), 1, 2, 0);
            addPerso(18, new Point(6, 17), 1, 2, 0);
            addPerso(18, new Point(7, 17), 1, 2, 0);
            addPerso(18, new Point(4, 3), 1, 2, 0);
            addPerso(18, new Point(4, 4), 1, 2, 2);
            addPerso(18, new Point(5, 3), 1, 2, 2);
            addPerso(18, new Point(5, 4), 1, 2, 0);
            addPerso(18, new Point(12, 3), 1, 2, 0);
            addPerso(18, new Point(12, 4), 1, 2, 2);
            addPerso(18, new Point(18, 3), 1, 2, 4);
            addPerso(18, new Point(18, 4), 1, 2, 2);
            addPerso(18, new Point(29, 4), 1, 2, 0);
            addPerso(18, new Point(30, 4), 1, 2, 2);
            addPerso(18, new Point(31, 4), 1, 2, 0);
            addPerso(18, new Point(29, 5), 1, 2, 2);
            addPerso(18, new Point(30, 5), 1, 2, 4);
            addPerso(18, new Point(31, 5), 1, 2, 2);
            addPerso(18, new Point(29, 6), 1, 2, 0);
            addPerso(18, new Point(30, 6), 1, 2, 2);
            addPerso(18, new Point(31, 6), 1, 2, 0);
            addPerso(2, new Point(39, 5), 1, 2, -1);
            // Event 17 teleports the hero onto this tile, where event 26 shows dialogue 38 once.
            addTrigger(0, new Point(2, 31), 26);
            addTrigger(0, new Point(0, 30), 27);
            addTrigger(0, new Point(0, 31), 27);
            addTrigger(0, new Point(0, 32), 27);
            // Range 4 to 11 is the eight camp 1 entries at the top of this section.
            addTrigger(2, new Point(4, 11), 28);
            addTrigger(1, new Point(37, 2), 61);
            addTrigger(1, new Point(37, 7), 62);
            addTrigger(0, new Point(39, 4), 63);
            addTrigger(0, new Point(39, 5), 63);

            // Map 7: spawn 0 is the type 14 entry at (19,10), D character 4, whose tile holds
            // event 71. The type 2 range 5 to 8 covers the four level 8 type 22 entries that
            // follow it.
            D.mapNum = 7;
            addPerso(14, new Point(19, 10), 1, -1, 0);
            addPerso(22, new Point(2, 3), 1, 2, 8);
            addPerso(22, new Point(25, 2), 1, 2, 8);
            addPerso(22, new Point(1, 26), 1, 2, 8);
            addPerso(22, new Point(27, 26), 1, 2, 8);
            addPerso(18, new Point(2, 4), 1, 2, 4);
            addPerso(18, new Point(3, 3), 1, 2, 4);
            addPerso(18, new Point(25, 3), 1, 2, 4);
            addPerso(18, new Point(24, 2), 1, 2, 4);
            addPerso(18, new Point(2, 26), 1, 2, 4);
            addPerso(18, new Point(1, 25), 1, 2, 4);
            addPerso(18, new Point(27, 25), 1, 2, 4);
            addPerso(18, new Point(26, 26), 1, 2, 4);
            addPerso(22, new Point(14, 3), 1, 2, 0);
            addPerso(22, new Point(16, 3), 1, 2, 0);
            addPerso(18, new Point(15, 3), 1, 2, 4);
            addPerso(22, new Point(17, 3), 1, 2, 0);
            addPerso(22, new Point(15, 4), 1, 2, 0);
            addPerso(22, new Point(2, 15), 1, 2, 0);
            addPerso(22, new Point(4, 15), 1, 2, 0);
            addPerso(18, new Point(3, 15), 1, 2, 4);
            addPerso(22, new Point(3, 14), 1, 2, 0);
            addPerso(22, new Point(3, 16), 1, 2, 0);
            addPerso(22, new Point(10, 25), 1, 2, 0);
            addPerso(22, new Point(11, 25), 1, 2, 0);
            addPerso(18, new Point(20, 25), 1, 2, 4);
            addPerso(22, new Point(21, 25), 1, 2, 0);
            addPerso(22, new Point(22, 25), 1, 2, 0);
            addPerso(22, new Point(26, 15), 1, 2, 0);
            addPerso(22, new Point(28, 15), 1, 2, 0);
            addPerso(18, new Point(27, 15), 1, 2, 4);
            addPerso(22, new Point(27, 14), 1, 2, 0);
            addPerso(22, new Point(27, 16), 1, 2, 0);
            addTrigger(1, new Point(20, 13), 69);
            addTrigger(1, new Point(2, 27), 70);
            addTrigger(1, new Point(19, 10), 71);
            addTrigger(2, new Point(5, 8), 72);

            // Map 8: spawn 0 at (20,20) is D character 4, and event 74 on that tile sets its camp
            // to 1.
            D.mapNum = 8;
            addPerso(13, new Point(20, 20), 1, -1, 0);
            addPerso(20, new Point(11, 34), 0, 2, 0);
            addPerso(20, new Point(5, 21), 0, 2, 0);
            addPerso(20, new Point(8, 8), 0, 2, 0);
            addPerso(20, new Point(23, 10), 0, 2, 0);
            addPerso(20, new Point(35, 2), 0, 2, 0);
            addPerso(20, new Point(32, 2), 0, 2, 0);
            addPerso(20, new Point(34, 15), 0, 2, 0);
            addPerso(20, new Point(18, 20), 0, 2, 0);
            addTrigger(0, new Point(19, 0), 81);
            addTrigger(0, new Point(18, 0), 81);
            addTrigger(1, new Point(37, 36), 73);
            addTrigger(1, new Point(20, 20), 74);

            // Map 9: spawn 0 and 1 (characters 4, 5) carry event 113, and spawn 2 to 6 (characters
            // 6 to 10) carry event 114. Event 114 also sets spawn 7 to 11 (characters 11 to 15) to
            // camp 2, and the type 2 range 11 to 15 watches those.
            D.mapNum = 9;
            addPerso(5, new Point(13, 25), 0, -1, 0);
            addPerso(7, new Point(15, 25), 0, -1, 0);
            addPerso(4, new Point(12, 17), 0, -1, 0);
            addPerso(5, new Point(13, 17), 0, -1, 0);
            addPerso(14, new Point(14, 17), 0, -1, 0);
            addPerso(6, new Point(15, 17), 0, -1, -1);
            addPerso(7, new Point(16, 17), 0, -1, 0);
            addPerso(23, new Point(9, 13), 0, -1, 0);
            addPerso(23, new Point(9, 7), 0, -1, 0);
            addPerso(23, new Point(19, 13), 0, -1, 0);
            addPerso(23, new Point(19, 7), 0, -1, 0);
            addPerso(24, new Point(14, 10), 0, -1, 5);
            addTrigger(1, new Point(14, 25), 117);
            addTrigger(1, new Point(13, 25), 113);
            addTrigger(1, new Point(15, 25), 113);
            addTrigger(1, new Point(12, 17), 114);
            addTrigger(1, new Point(13, 17), 114);
            addTrigger(1, new Point(14, 17), 114);
            addTrigger(1, new Point(15, 17), 114);
            addTrigger(1, new Point(16, 17), 114);
            addTrigger(2, new Point(11, 15), 115);

            // Map 10: event 18 teleports the hero to (14,17), the tile of the event 30 trigger.
            D.mapNum = 10;
            addPerso(2, new Point(15, 17), 1, 1, -1);
            addPerso(20, new Point(15, 12), 1, 2, 0);
            addPerso(21, new Point(25, 22), 1, 2, 0);
            addPerso(21, new Point(26, 22), 1, 2, 0);
            addPerso(21, new Point(5, 20), 1, 2, 0);
            addPerso(21, new Point(4, 20), 1, 2, 0);
            addPerso(21, new Point(5, 4), 1, 2, 0);
            addPerso(21, new Point(4, 4), 1, 2, 0);
            addPerso(21, new Point(5, 5), 1, 2, 0);
            addPerso(21, new Point(4, 5), 1, 2, 0);
            addPerso(21, new Point(25, 4), 1, 2, 0);
            addPerso(21, new Point(24, 4), 1, 2, 0);
            addPerso(21, new Point(25, 5), 1, 2, 0);
            addPerso(21, new Point(24, 5), 1, 2, 0);
            addPerso(21, new Point(25, 6), 1, 2, 0);
            addPerso(21, new Point(24, 6), 1, 2, 0);
            addPerso(21, new Point(25, 7), 1, 2, 0);
            addPerso(21, new Point(24, 7), 1, 2, 0);
            addTrigger(0, new Point(14, 17), 30);
            addTrigger(0, new Point(26, 1), 31);
            addTrigger(0, new Point(26, 0), 27);
            addTrigger(1, new Point(28, 16), 111);
            addTrigger(1, new Point(28, 13), 112);

            // Map 11: 24 level 5 type 22 entries along the edges, then five type 20 entries. The
            // row-0 tiles x 19 to 21 carry event 109 to map 23.
            D.mapNum = 11;
            addPerso(22, new Point(6, 6), 1, 2, 5);
            addPerso(22, new Point(10, 6), 1, 2, 5);
            addPerso(22, new Point(15, 6), 1, 2, 5);
            addPerso(22, new Point(19, 6), 1, 2, 5);
            addPerso(22, new Point(24, 6), 1, 2, 5);
            addPerso(22, new Point(29, 6), 1, 2, 5);
            addPerso(22, new Point(33, 6), 1, 2, 5);
            addPerso(22, new Point(6, 33), 1, 2, 5);
            addPerso(22, new Point(10, 33), 1, 2, 5);
            addPerso(22, new Point(15, 33), 1, 2, 5);
            addPerso(22, new Point(20, 33), 1, 2, 5);
            addPerso(22, new Point(25, 33), 1, 2, 5);
            addPerso(22, new Point(29, 33), 1, 2, 5);
            addPerso(22, new Point(33, 33), 1, 2, 5);
            addPerso(22, new Point(6, 10), 1, 2, 5);
            addPerso(22, new Point(6, 15), 1, 2, 5);
            addPerso(22, new Point(6, 19), 1, 2, 5);
            addPerso(22, new Point(6, 24), 1, 2, 5);
            addPerso(22, new Point(6, 29), 1, 2, 5);
            addPerso(22, new Point(33, 10), 1, 2, 5);
            addPerso(22, new Point(33, 15), 1, 2, 5);
            addPerso(22, new Point(33, 19), 1, 2, 5);
            addPerso(22, new Point(33, 24), 1, 2, 5);
            addPerso(22, new Point(33, 29), 1, 2, 5);
            addPerso(20, new Point(10, 10), 1, 2, 0);
            addPerso(20, new Point(10, 30), 1, 2, 0);
            addPerso(20, new Point(30, 10), 1, 2, 0);
            addPerso(20, new Point(30, 30), 1, 2, 0);
            addPerso(20, new Point(20, 20), 1, 2, 5);
            addTrigger(0, new Point(19, 0), 109);
            addTrigger(0, new Point(20, 0), 109);
            addTrigger(0, new Point(21, 0), 109);
            addTrigger(1, new Point(20, 6), 110);

            // Map 12: events 19 and 31 both place a character at (4,18), where event 118 sits
            // beside the (4,19) trigger for event 27.
            D.mapNum = 12;
            addPerso(10, new Point(4, 6), 1, 2, 0);
            addPerso(10, new Point(6, 4), 1, 2, 0);
            addPerso(10, new Point(15, 13), 1, 2, 0);
            addPerso(10, new Point(18, 13), 1, 2, 0);
            addPerso(10, new Point(16, 4), 1, 2, 0);
            addPerso(10, new Point(14, 6), 1, 2, 0);
            addPerso(10, new Point(14, 4), 1, 2, 0);
            addPerso(10, new Point(16, 6), 1, 2, 0);
            addPerso(16, new Point(13, 18), 1, 2, 0);
            addPerso(16, new Point(15, 17), 1, 2, 0);
            addPerso(16, new Point(16, 18), 1, 2, 0);
            addPerso(16, new Point(18, 16), 1, 2, 0);
            addTrigger(1, new Point(17, 3), 32);
            addTrigger(0, new Point(4, 19), 27);
            addTrigger(0, new Point(4, 18), 118);

            // Map 13: the last eleven entries, in camp -1, are spawn 16 to 26, D characters 20 to
            // 30. Each carries event 35, which sets those same indices to camp 2.
            D.mapNum = 13;
            addPerso(10, new Point(21, 17), 1, 2, 0);
            addPerso(10, new Point(28, 17), 1, 2, 0);
            addPerso(10, new Point(21, 13), 1, 2, 0);
            addPerso(10, new Point(28, 13), 1, 2, 0);
            addPerso(10, new Point(26, 26), 1, 2, 0);
            addPerso(10, new Point(16, 26), 1, 2, 0);
            addPerso(10, new Point(17, 27), 1, 2, 0);
            addPerso(10, new Point(16, 26), 1, 2, 0);
            addPerso(10, new Point(17, 27), 1, 2, 0);
            addPerso(8, new Point(18, 27), 1, 2, 0);
            addPerso(10, new Point(1, 10), 1, 2, 0);
            addPerso(10, new Point(2, 10), 1, 2, 0);
            addPerso(10, new Point(3, 10), 1, 2, 0);
            addPerso(10, new Point(4, 10), 1, 2, 0);
            addPerso(10, new Point(5, 10), 1, 2, 0);
            addPerso(10, new Point(6, 10), 1, 2, 0);
            addPerso(10, new Point(11, 17), 2, -1, 0);
            addPerso(10, new Point(11, 16), 2, -1, 0);
            addPerso(10, new Point(11, 15), 2, -1, 0);
            addPerso(10, new Point(11, 14), 2, -1, 0);
            addPerso(10, new Point(11, 13), 2, -1, 0);
            addPerso(10, new Point(17, 17), 1, -1, 0);
            addPerso(10, new Point(17, 16), 1, -1, 0);
            addPerso(10, new Point(17, 15), 1, -1, 0);
            addPerso(10, new Point(17, 14), 1, -1, 0);
            addPerso(10, new Point(17, 13), 1, -1, 0);
            addPerso(10, new Point(14, 19), 3, -1, 0);
            addTrigger(1, new Point(24, 2), 33);
            addTrigger(1, new Point(14, 20), 34);
            addTrigger(1, new Point(14, 19), 35);
            addTrigger(1, new Point(11, 13), 35);
            addTrigger(1, new Point(11, 14), 35);
            addTrigger(1, new Point(11, 15), 35);
            addTrigger(1, new Point(11, 16), 35);
            addTrigger(1, new Point(11, 17), 35);
            addTrigger(1, new Point(17, 13), 35);
            addTrigger(1, new Point(17, 14), 35);
            addTrigger(1, new Point(17, 15), 35);
            addTrigger(1, new Point(17, 16), 35);
            addTrigger(1, new Point(17, 17), 35);

            // Map 14: the last eight entries, in camp -1, are spawn 13 to 20, D characters 17 to
            // 24, all carrying event 37.
            D.mapNum = 14;
            addPerso(3, new Point(4, 10), 1, 2, 0);
            addPerso(3, new Point(5, 10), 1, 2, 0);
            addPerso(10, new Point(4, 16), 1, 2, 0);
            addPerso(10, new Point(5, 16), 1, 2, 0);
            addPerso(10, new Point(27, 6), 3, 2, 0);
            addPerso(0, new Point(26, 6), 1, 2, 0);
            addPerso(10, new Point(18, 12), 1, 2, 0);
            addPerso(10, new Point(18, 13), 1, 2, 0);
            addPerso(10, new Point(18, 14), 3, 2, 0);
            addPerso(3, new Point(19, 13), 1, 2, 0);
            addPerso(10, new Point(21, 22), 1, 2, 0);
            addPerso(10, new Point(22, 22), 3, 2, 0);
            addPerso(0, new Point(21, 23), 1, 2, 0);
            addPerso(10, new Point(12, 23), 2, -1, 0);
            addPerso(3, new Point(12, 24), 2, -1, 0);
            addPerso(3, new Point(12, 25), 2, -1, 0);
            addPerso(10, new Point(12, 26), 2, -1, 0);
            addPerso(10, new Point(13, 23), 2, -1, 0);
            addPerso(8, new Point(13, 24), 2, -1, 0);
            addPerso(10, new Point(13, 25), 2, -1, 0);
            addPerso(10, new Point(13, 26), 2, -1, 0);
            addTrigger(1, new Point(13, 23), 37);
            addTrigger(1, new Point(13, 24), 37);
            addTrigger(1, new Point(13, 25), 37);
            addTrigger(1, new Point(13, 26), 37);
            addTrigger(1, new Point(12, 23), 37);
            addTrigger(1, new Point(12, 24), 37);
            addTrigger(1, new Point(12, 25), 37);
            addTrigger(1, new Point(12, 26), 37);
            addTrigger(1, new Point(1, 24), 38);
            addTrigger(1, new Point(1, 2), 39);
            addTrigger(0, new Point(7, 0), 40);
            addTrigger(0, new Point(3, 6), 41);
            addTrigger(0, new Point(6, 6), 41);

            // Map 15: the last ten entries, in camp -1, are spawn 20 to 29, D characters 24 to 33,
            // all carrying event 45.
            D.mapNum = 15;
            addPerso(10, new Point(10, 35), 1, 2, 0);
            addPerso(3, new Point(20, 35), 1, 2, 0);
            addPerso(0, new Point(25, 35), 1, 2, 0);
            addPerso(10, new Point(30, 34), 1, 2, 0);
            addPerso(8, new Point(28, 30), 1, 2, 0);
            addPerso(0, new Point(30, 20), 1, 2, 0);
            addPerso(8, new Point(35, 35), 1, 2, 0);
            addPerso(10, new Point(30, 15), 1, 2, 0);
            addPerso(3, new Point(25, 16), 1, 2, 0);
            addPerso(10, new Point(10, 15), 1, 2, 0);
            addPerso(3, new Point(5, 15), 1, 2, 0);
            addPerso(0, new Point(5, 10), 1, 2, 0);
            addPerso(8, new Point(5, 5), 1, 2, 0);
            addPerso(10, new Point(10, 3), 1, 2, 0);
            addPerso(0, new Point(20, 5), 1, 2, 0);
            addPerso(8, new Point(3, 20), 1, 2, 0);
            addPerso(10, new Point(5, 25), 1, 2, 0);
            addPerso(3, new Point(10, 25), 1, 2, 0);
            addPerso(3, new Point(15, 20), 1, 2, 0);
            addPerso(10, new Point(15, 30), 1, 2, 0);
            addPerso(10, new Point(29, 5), 1, -1, 0);
            addPerso(10, new Point(28, 4), 1, -1, 0);
            addPerso(8, new Point(27, 4), 1, -1, 0);
            addPerso(10, new Point(26, 4), 1, -1, 0);
            addPerso(10, new Point(33, 8), 1, -1, 0);
            addPerso(10, new Point(34, 9), 1, -1, 0);
            addPerso(8, new Point(35, 10), 1, -1, 0);
            addPerso(10, new Point(35, 11), 1, -1, 0);
            addPerso(10, new Point(35, 12), 1, -1, 0);
            addPerso(2, new Point(37, 3), 1, -1, -1);
            addTrigger(1, new Point(29, 5), 45);
            addTrigger(1, new Point(28, 4), 45);
            addTrigger(1, new Point(27, 4), 45);
            addTrigger(1, new Point(26, 4), 45);
            addTrigger(1, new Point(33, 8), 45);
            addTrigger(1, new Point(34, 9), 45);
            addTrigger(1, new Point(35, 10), 45);
            addTrigger(1, new Point(35, 11), 45);
            addTrigger(1, new Point(35, 12), 45);
            addTrigger(1, new Point(37, 3), 45);
            addTrigger(1, new Point(2, 34), 42);
            addTrigger(0, new Point(9, 0), 43);
            addTrigger(0, new Point(10, 0), 43);
            addTrigger(1, new Point(38, 2), 44);

            // Map 16: spawn 0 to 7 (characters 4 to 11) carry event 29, and spawn 15 to 17
            // (characters 19 to 21) carry event 47, which sets exactly those three to camp 2.
            D.mapNum = 16;
            addPerso(10, new Point(3, 14), 1, -1, 0);
            addPerso(10, new Point(3, 15), 1, -1, 0);
            addPerso(10, new Point(3, 16), 1, -1, 0);
            addPerso(10, new Point(3, 17), 1, -1, 0);
            addPerso(10, new Point(6, 15), 3, -1, 0);
            addPerso(10, new Point(5, 18), 0, -1, 0);
            addPerso(10, new Point(6, 18), 0, -1, 0);
            addPerso(10, new Point(7, 18), 0, -1, 0);
            addPerso(0, new Point(8, 7), 3, 2, 0);
            addPerso(10, new Point(11, 5), 3, 2, 0);
            addPerso(10, new Point(11, 7), 3, 2, 0);
            addPerso(10, new Point(11, 9), 3, 2, 0);
            addPerso(10, new Point(11, 11), 3, 2, 0);
            addPerso(0, new Point(17, 2), 0, 2, 0);
            addPerso(0, new Point(17, 11), 0, 2, 0);
            addPerso(0, new Point(16, 8), 1, -1, 0);
            addPerso(10, new Point(18, 4), 0, -1, 0);
            addPerso(10, new Point(17, 4), 0, -1, 0);
            addTrigger(1, new Point(3, 14), 29);
            addTrigger(1, new Point(3, 15), 29);
            addTrigger(1, new Point(3, 16), 29);
            addTrigger(1, new Point(3, 17), 29);
            addTrigger(1, new Point(6, 15), 29);
            addTrigger(1, new Point(5, 18), 29);
            addTrigger(1, new Point(6, 18), 29);
            addTrigger(1, new Point(7, 18), 29);
            addTrigger(1, new Point(18, 4), 47);
            addTrigger(1, new Point(17, 4), 47);
            addTrigger(1, new Point(16, 8), 47);
            addTrigger(1, new Point(3, 2), 46);
            addTrigger(1, new Point(18, 17), 48);

            // Map 17: spawn 0 to 2 (characters 4 to 6, camp 1) are the ones event 57 removes, and
            // spawn 3 to 18 (characters 7 to 22, camp -1) are the ones event 53 sets to camp 2.
            D.mapNum = 17;
            addPerso(8, new Point(11, 14), 3, 1, 0);
            addPerso(8, new Point(14, 11), 3, 1, 0);
            addPerso(8, new Point(18, 14), 3, 1, 0);
            addPerso(8, new Point(5, 11), 1, -1, 0);
            addPerso(8, new Point(5, 12), 1, -1, 0);
            addPerso(8, new Point(5, 17), 1, -1, 0);
            addPerso(8, new Point(5, 18), 1, -1, 0);
            addPerso(8, new Point(11, 5), 3, -1, 0);
            addPerso(8, new Point(12, 5), 3, -1, 0);
            addPerso(8, new Point(17, 5), 3, -1, 0);
            addPerso(8, new Point(18, 5), 3, -1, 0);
            addPerso(8, new Point(24, 11), 2, -1, 0);
            addPerso(8, new Point(24, 12), 2, -1, 0);
            addPerso(8, new Point(24, 17), 2, -1, 0);
            addPerso(8, new Point(24, 18), 2, -1, 0);
            addPerso(8, new Point(8, 23), 0, -1, 0);
            addPerso(8, new Point(9, 23), 1, -1, 0);
            addPerso(8, new Point(10, 24), 2, -1, 0);
            addPerso(8, new Point(8, 24), 3, -1, 0);
            addTrigger(1, new Point(13, 28), 52);
            addTrigger(0, new Point(16, 13), 53);
            addTrigger(0, new Point(19, 18), 53);
            addTrigger(0, new Point(16, 2), 53);
            addTrigger(0, new Point(13, 2), 56);
            addTrigger(0, new Point(26, 26), 56);
            addTrigger(0, new Point(13, 17), 55);
            addTrigger(0, new Point(14, 17), 55);
            addTrigger(0, new Point(15, 17), 55);
            addTrigger(0, new Point(16, 17), 55);
            addTrigger(2, new Point(7, 23), 57);
            addTrigger(0, new Point(29, 24), 58);
            addTrigger(1, new Point(27, 2), 64);

            // Map 18: five entries, D characters 4 to 8. Each carries event 67, which sets all
            // five to camp 2.
            D.mapNum = 18;
            addPerso(2, new Point(5, 8), 1, -1, -1);
            addPerso(2, new Point(5, 9), 1, -1, -1);
            addPerso(2, new Point(5, 10), 1, -1, -1);
            addPerso(2, new Point(5, 11), 1, -1, -1);
            addPerso(6, new Point(13, 10), 1, -1, -1);
            addTrigger(0, new Point(0, 9), 66);
            addTrigger(0, new Point(0, 10), 66);
            addTrigger(1, new Point(1, 8), 65);
            addTrigger(1, new Point(5, 8), 67);
            addTrigger(1, new Point(5, 9), 67);
            addTrigger(1, new Point(5, 10), 67);
            addTrigger(1, new Point(5, 11), 67);
            addTrigger(1, new Point(13, 10), 67);
            addTrigger(1, new Point(18, 17), 68);

            // Map 19: spawn 0 at (1,25) is character 4 for event 76, and spawn 1 to 7 (characters
            // 5 to 11) carry event 77.
            D.mapNum = 19;
            addPerso(4, new Point(1, 25), 0, -1, 0);
            addPerso(8, new Point(28, 20), 0, -1, 0);
            addPerso(10, new Point(27, 20), 0, -1, 0);
            addPerso(8, new Point(26, 20), 0, -1, 0);
            addPerso(8, new Point(25, 20), 0, -1, 0);
            addPerso(10, new Point(24, 20), 0, -1, 0);
            addPerso(8, new Point(23, 20), 0, -1, 0);
            addPerso(7, new Point(26, 25), 0, -1, 0);
            addPerso(0, new Point(16, 7), 0, 2, 0);
            addPerso(0, new Point(21, 7), 0, 2, 0);
            addPerso(2, new Point(3, 4), 0, 2, -1);
            addPerso(1, new Point(2, 13), 0, 2, 0);
            addPerso(1, new Point(5, 13), 0, 2, 0);
            addPerso(0, new Point(19, 18), 0, 2, 0);
            addPerso(1, new Point(20, 18), 0, 2, 0);
            addPerso(2, new Point(19, 19), 0, 2, -1);
            addPerso(3, new Point(20, 19), 0, 2, 0);
            addPerso(0, new Point(11, 9), 0, 2, 0);
            addPerso(1, new Point(12, 9), 0, 2, 0);
            addPerso(2, new Point(11, 10), 0, 2, -1);
            addPerso(3, new Point(12, 10), 0, 2, 0);
            addTrigger(1, new Point(1, 20), 75);
            addTrigger(1, new Point(1, 25), 76);
            addTrigger(1, new Point(23, 20), 77);
            addTrigger(1, new Point(24, 20), 77);
            addTrigger(1, new Point(25, 20), 77);
            addTrigger(1, new Point(26, 20), 77);
            addTrigger(1, new Point(27, 20), 77);
            addTrigger(1, new Point(28, 20), 77);
            addTrigger(1, new Point(26, 25), 77);
            addTrigger(1, new Point(28, 28), 78);

            // Map 20: spawn 0 at (10,4) is character 4 for event 83, and spawn 1 at (30,35) is
            // character 5 for event 84.
            D.mapNum = 20;
            addPerso(5, new Point(10, 4), 1, -1, 0);
            addPerso(7, new Point(30, 35), 0, -1, 0);
            addPerso(0, new Point(7, 14), 1, 2, 0);
            addPerso(0, new Point(8, 14), 1, 2, 0);
            addPerso(0, new Point(9, 14), 1, 2, 0);
            addPerso(0, new Point(10, 14), 1, 2, 0);
            addPerso(8, new Point(3, 29), 1, 2, 0);
            addPerso(3, new Point(3, 33), 1, 2, 0);
            addPerso(3, new Point(3, 31), 1, 2, 0);
            addPerso(8, new Point(10, 29), 1, 2, 0);
            addPerso(3, new Point(10, 33), 1, 2, 0);
            addPerso(3, new Point(10, 31), 1, 2, 0);
            addPerso(1, new Point(29, 12), 1, 2, 0);
            addPerso(1, new Point(29, 17), 1, 2, 0);
            addPerso(1, new Point(34, 12), 1, 2, 0);
            addPerso(1, new Point(34, 17), 1, 2, 0);
            addPerso(8, new Point(9, 22), 1, 2, 0);
            addPerso(1, new Point(14, 22), 1, 2, 0);
            addPerso(0, new Point(19, 22), 1, 2, 0);
            addPerso(2, new Point(24, 22), 1, 2, -1);
            addPerso(12, new Point(29, 22), 1, 2, 0);
            addPerso(3, new Point(34, 22), 1, 2, 0);
            addPerso(2, new Point(31, 2), 1, 2, -1);
            addPerso(2, new Point(32, 2), 1, 2, -1);
            addTrigger(0, new Point(21, 39), 79);
            addTrigger(0, new Point(22, 39), 79);
            addTrigger(1, new Point(38, 35), 80);
            addTrigger(1, new Point(15, 4), 82);
            addTrigger(1, new Point(10, 4), 83);
            addTrigger(1, new Point(30, 35), 84);

            // Map 21: event 86 works on spawn 0, 2 and 3 (characters 4, 6, 7), and event 84 sits
            // on spawn 1, character 5.
            D.mapNum = 21;
            addPerso(4, new Point(2, 19), 2, -1, 0);
            addPerso(6, new Point(1, 7), 3, -1, -1);
            addPerso(0, new Point(13, 18), 2, -1, 0);
            addPerso(0, new Point(13, 20), 2, -1, 0);
            addPerso(0, new Point(10, 5), 2, 2, 0);
            addPerso(8, new Point(16, 5), 2, 2, 0);
            addPerso(0, new Point(20, 5), 2, 2, 0);
            addPerso(2, new Point(25, 5), 2, 2, -1);
            addPerso(0, new Point(25, 5), 2, 2, 0);
            addPerso(8, new Point(25, 10), 2, 2, 0);
            addPerso(0, new Point(25, 15), 2, 2, 0);
            addPerso(0, new Point(25, 20), 2, 2, 0);
            addPerso(2, new Point(25, 25), 2, 2, -1);
            addPerso(0, new Point(5, 20), 2, 2, 0);
            addPerso(0, new Point(10, 20), 2, 2, 0);
            addPerso(0, new Point(15, 20), 2, 2, 0);
            addTrigger(0, new Point(8, 18), 86);
            addTrigger(0, new Point(6, 18), 86);
            addTrigger(1, new Point(1, 7), 84);
            addTrigger(1, new Point(1, 2), 85);
            addTrigger(1, new Point(1, 19), 87);

            // Map 22: spawn 0 and 2 to 7 (characters 4 and 6 to 11) carry event 90, and spawn 1 at
            // (22,2) carries event 84 for character 5.
            D.mapNum = 22;
            addPerso(9, new Point(8, 5), 0, -1, 0);
            addPerso(5, new Point(22, 2), 0, -1, 0);
            addPerso(8, new Point(5, 7), 2, -1, 0);
            addPerso(8, new Point(5, 8), 2, -1, 0);
            addPerso(8, new Point(5, 9), 2, -1, 0);
            addPerso(8, new Point(11, 7), 1, -1, 0);
            addPerso(8, new Point(11, 8), 1, -1, 0);
            addPerso(8, new Point(11, 9), 1, -1, 0);
            addPerso(8, new Point(22, 15), 2, 2, 0);
            addPerso(8, new Point(21, 15), 2, 2, 0);
            addPerso(8, new Point(22, 16), 2, 2, 0);
            addPerso(8, new Point(21, 16), 2, 2, 0);
            addPerso(8, new Point(22, 17), 2, 2, 0);
            addPerso(8, new Point(21, 17), 2, 2, 0);
            addPerso(8, new Point(15, 22), 2, 2, 0);
            addPerso(8, new Point(15, 21), 2, 2, 0);
            addPerso(8, new Point(16, 22), 2, 2, 0);
            addPerso(8, new Point(16, 21), 2, 2, 0);
            addPerso(8, new Point(17, 22), 2, 2, 0);
            addPerso(8, new Point(17, 21), 2, 2, 0);
            addPerso(8, new Point(7, 15), 2, 2, 0);
            addPerso(8, new Point(8, 15), 2, 2, 0);
            addPerso(8, new Point(7, 16), 2, 2, 0);
            addPerso(8, new Point(8, 16), 2, 2, 0);
            addPerso(8, new Point(7, 17), 2, 2, 0);
            addPerso(8, new Point(8, 17), 2, 2, 0);
            addTrigger(1, new Point(28, 2), 88);
            addTrigger(1, new Point(13, 2), 89);
            addTrigger(1, new Point(22, 2), 84);
            addTrigger(1, new Point(8, 5), 90);
            addTrigger(1, new Point(5, 7), 90);
            addTrigger(1, new Point(5, 8), 90);
            addTrigger(1, new Point(5, 9), 90);
            addTrigger(1, new Point(11, 7), 90);
            addTrigger(1, new Point(11, 8), 90);
            addTrigger(1, new Point(11, 9), 90);

            // Map 23: six type 12 entries (spawn 0 to 5) then five more (spawn 6 to 10), all
            // carrying event 108. The type 2 trigger fires event 116, which sets characters 10 to
            // 14 to life -1.
            D.mapNum = 23;
            addPerso(12, new Point(7, 4), 0, -1, 0);
            addPerso(12, new Point(8, 4), 0, -1, 0);
            addPerso(12, new Point(9, 4), 0, -1, 0);
            addPerso(12, new Point(10, 4), 0, -1, 0);
            addPerso(12, new Point(11, 4), 0, -1, 0);
            addPerso(12, new Point(12, 4), 0, -1, 0);
            addPerso(4, new Point(8, 10), 3, -1, 0);
            addPerso(5, new Point(9, 10), 3, -1, 0);
            addPerso(11, new Point(10, 10), 3, -1, 0);
            addPerso(8, new Point(11, 10), 3, -1, 0);
            addPerso(3, new Point(12, 10), 3, -1, 0);
            addTrigger(1, new Point(11, 2), 106);
            addTrigger(0, new Point(9, 19), 107);
            addTrigger(0, new Point(10, 19), 107);
            addTrigger(1, new Point(7, 4), 108);
            addTrigger(1, new Point(8, 4), 108);
            addTrigger(1, new Point(9, 4), 108);
            addTrigger(1, new Point(10, 4), 108);
            addTrigger(1, new Point(11, 4), 108);
            addTrigger(1, new Point(12, 4), 108);
            addTrigger(1, new Point(8, 10), 108);
            addTrigger(1, new Point(9, 10), 108);
            addTrigger(1, new Point(10, 10), 108);
            addTrigger(1, new Point(11, 10), 108);
            addTrigger(1, new Point(12, 10), 108);
            addTrigger(2, new Point(10, 15), 116);
        }

        /// <summary>
        /// Appends to the map chosen by D.mapNum, so it gives the intended result only while
        /// setData has that value set. Insertion order is also the order checkTrigger scans. The
        /// 51st trigger on one map throws IndexOutOfRangeException before the count moves.
        /// </summary>
        private void addTrigger(int type, Point pos, int effect)
        {
            int index = mapTrigger[D.mapNum];
            triggerPos[D.mapNum, index] = pos;
            triggerType[D.mapNum, index] = type;
            triggerEffect[D.mapNum, index] = effect;
            mapTrigger[D.mapNum] = index + 1;
        }

        /// <summary>
        /// Same append pattern as addTrigger, keyed on D.mapNum; every entry starts alive and takes
        /// the next spawn index on its map.
        /// </summary>
        private void addPerso(int type, Point pos, int dir, int camp, int level)
        {
            int index = mapPerso[D.mapNum];
            this.type[D.mapNum, index] = type;
            this.pos[D.mapNum, index] = pos;
            this.dir[D.mapNum, index] = dir;
            this.camp[D.mapNum, index] = camp;
            this.level[D.mapNum, index] = level;
            alive[D.mapNum, index] = true;
            mapPerso[D.mapNum] = index + 1;
        }

        /// <summary>
        /// loadMap, delete and changeCamp treat D indices 0 to 3 as outside the spawn tables, which
        /// lines up with the four characters added here. Character 0 starts on map 4 at (5,31) and
        /// the other three share (19,19) on maps 1, 2 and 3.
        /// </summary>
        public void init()
        {
            D.addPerso(0, new Point(5, 31), 3, 0, 0);
            D.addPerso(1, new Point(19, 19), 0, 0, 0);
            D.addPerso(2, new Point(19, 19), 1, 0, 0);
            D.addPerso(3, new Point(19, 19), 2, 0, 0);
            D.getPerso().setMapNumSimple(0, 4);
            D.getPerso().setMapNumSimple(1, 1);
            D.getPerso().setMapNumSimple(2, 2);
            D.getPerso().setMapNumSimple(3, 3);
        }

        /// <summary>
        /// Builds the current map's characters from the tables and then re-applies lasting event
        /// effects. It relies on D.mapNum already naming the map being entered.
        /// </summary>
        public void loadMap()
        {
            for (int i = 0; i < mapPerso[D.mapNum]; i++)
            {
                // Dead entries are added too, so each table entry keeps its i+4 position in D
                // before the next pass removes any.
                D.addPerso(type[D.mapNum, i], pos[D.mapNum, i], dir[D.mapNum, i], camp[D.mapNum, i], level[D.mapNum, i]);
            }
            for (int i = 0; i < mapPerso[D.mapNum]; i++)
            {
                // Example: if spawn 0 on map 2 was deleted earlier, this pass calls deletePerso(4)
                // after all 37 entries are in place.
                if (!alive[D.mapNum, i])
                {
                    D.deletePerso(i + 4);
                }
            }
            for (int i = 0; i < mapTrigger[D.mapNum]; i++)
            {
                // Runs once per trigger, so an effect listed on several tiles is replayed several
                // times; loadEvent acts only on 22 and 99.
                loadEvent(triggerEffect[D.mapNum, i]);
            }
            // Clears any open dialogue so the next doEvent call takes the branch that opens
            // dialogues rather than the one that completes them.
            D.dialogue = -1;
        }

        /// <summary>
        /// Re-applies changes that a fresh load would undo because loadMap rebuilds characters from
        /// table values: event 22 sets D character 25 to camp 2, and event 99 moves character 6 to
        /// (39,39). Events not yet done, and every other number, do nothing.
        /// </summary>
        private void loadEvent(int eventNum)
        {
            if (eventDone[eventNum])
            {
                if (eventNum == 22)
                {
                    D.getPerso().setCamp(25, 2);
                    return;
                }
                if (eventNum == 99)
                {
                    D.teleport(6, new Point(39, 39));
                }
            }
        }

        /// <summary>
        /// Only the stored alive flag of spawn entry num-4 on the current map changes; the live D
        /// character stays until the next loadMap drops it. Hero indices 0 to 3 are ignored.
        /// </summary>
        internal void delete(int num)
        {
            if (num >= 4)
            {
                num -= 4;
                alive[D.mapNum, num] = false;
            }
        }

        /// <summary>
        /// Scans the current map's triggers in insertion order. A trigger fires when its type
        /// equals the given type and its event is not yet done. Types 0 and 1 also need the same
        /// tile, and type 2 needs every watched character dead. Each match calls doEvent, so one
        /// call can start several events.
        /// </summary>
        internal void checkTrigger(Point pos, int type, int player)
        {
            this.player = player;
            for (int i = 0; i < mapTrigger[D.mapNum]; i++)
            {
                int effect = triggerEffect[D.mapNum, i];
                // The done flag is read afresh for each trigger, so a doEvent that marks its event
                // done stops later triggers with the same number within this scan.
                if (triggerType[D.mapNum, i] == type && !eventDone[effect])
                {
                    if (type == 0 && triggerPos[D.mapNum, i] == pos)
                    {
                        doEvent(triggerEffect[D.mapNum, i]);
                    }
                    if (type == 1 && triggerPos[D.mapNum, i] == pos)
                    {
                        // The speaker is set before doEvent so events that test D.dialoguePerso
                        // (35, 37, 45, 67, 77, 83, 84, 90, 108, 113, 114) see the character on the
                        // triggering tile.
                        D.dialoguePerso = D.getMap().getPerso(pos);
                        doEvent(triggerEffect[D.mapNum, i]);
                    }
                    // The pos argument plays no part for this type.
                    if (type == 2)
                    {
                        bool allDead = true;
                        // Example: map 2's trigger holds (36,40), so this checks D characters 36,
                        // 37, 38, 39 and 40 and fires event 25 only if none is alive.
                        for (int p = triggerPos[D.mapNum, i].X; p <= triggerPos[D.mapNum, i].Y; p++)
                        {
                            // No early exit: the whole range is always checked.
                            if (D.getPerso().isAlive(p))
                            {
                                allDead = false;
                            }
                        }
                        if (allDead)
                        {
                            doEvent(triggerEffect[D.mapNum, i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the table and the live character in step, so the new camp also survives the next
        /// loadMap; the D index is spawn index + 4.
        /// </summary>
        private void changeCamp(int numP, int camp)
        {
            this.camp[D.mapNum, numP] = camp;
            D.getPerso().setCamp(numP + 4, camp);
        }

        /// <summary>
        /// i is a map index and j a spawn index, so callers can reach maps other than the current
        /// one. Neither is range checked: i must be 0 to 23 and j 0 to 49.
        /// </summary>
        internal void setPersoAlive(int i, int j, bool p)
        {
            alive[i, j] = p;
        }

        internal bool getPersoAlive(int i, int j)
        {
            return alive[i, j];
        }

        /// <summary>
        /// j must be 0 to 199.
        /// </summary>
        internal void setEventDone(int j, bool p)
        {
            eventDone[j] = p;
        }

        internal bool getEventDone(int j)
        {
            return eventDone[j];
        }

        /// <summary>
        /// Runs one numbered event. With no dialogue open it mostly opens one, teleports the hero
        /// or changes camps and lives. With a dialogue open, only events 17, 18, 19 and 28 act,
        /// completing a move their first call announced. hero is the character index of the hero
        /// selected in D.
        /// </summary>
        public void doEvent(int eventNum)
        {
            // Captured once at entry, so flags set later in the same call (including by the nested
            // doEvent(54) in event 53) do not change it.
            bool notDone = !eventDone[eventNum];
            int hero = D.actualHero[D.firstHero];
            // Events 17, 18, 19 and 28 first open dialogue 37, 42, 44 or 40 below without being
            // marked done. A second call while that dialogue is still open lands here, moves the
            // hero and marks the event done. Any other event in this state changes nothing except
            // lastEvent.
            if (D.dialogue != -1)
            {
                if (eventNum == 17 && notDone)
                {
                    // On map 0, D indices 12 to 15, 17 to 25 and 36 to 38 are spawn 8 to 11, 13 to
                    // 21 and 32 to 34. delete only flags them, so they vanish on the next load of
                    // map 0.
                    for (int i = 12; i < 16; i++)
                    {
                        delete(i);
                    }
                    for (int i = 17; i < 26; i++)
                    {
                        delete(i);
                    }
                    for (int i = 36; i < 39; i++)
                    {
                        delete(i);
                    }
                    // (2,31) on map 6 is the tile of the event 26 trigger.
                    D.getPerso().setMapNum(hero, 6);
                    D.teleport(hero, new Point(2, 31));
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 28 && notDone)
                {
                    // Here teleport comes before setMapNum, the reverse of events 17, 18 and 19.
                    D.teleport(hero, new Point(7, 16));
                    D.getPerso().setMapNum(hero, 16);
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 18 && notDone)
                {
                    // On map 0, D indices 4 to 11 and 16 are spawn 0 to 7 and spawn 12, the entry
                    // at (9,4) that was named as the speaker of dialogue 42.
                    for (int i = 4; i <= 11; i++)
                    {
                        delete(i);
                    }
                    delete(16);
                    D.getPerso().setMapNum(hero, 10);
                    // (14,17) on map 10 is the tile of the event 30 trigger.
                    D.teleport(hero, new Point(14, 17));
                    // The hero's life is set to 1 on arrival.
                    D.getPerso().setLife(hero, 1);
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 19)
                {
                    // Unlike 17, 18 and 28, the not-done test for event 19 sits inside its branch;
                    // the effect is the same.
                    if (notDone)
                    {
                        D.getPerso().setMapNum(hero, 12);
                        D.teleport(hero, new Point(4, 18));
                        eventDone[eventNum] = true;
                    }
                }
            }
            else
            {
                // Events 0 to 11 show the dialogue with their own number. No branch of the chain
                // below handles a number under 12, and nothing marks them done, so they repeat.
                if (eventNum < 12)
                {
                    D.dialogue = eventNum;
                }
                if (eventNum == 12)
                {
                    // Dialogue 12 is shown until event 13 is marked done, then dialogue 16.
                    if (!eventDone[13])
                    {
                        D.dialogue = eventNum;
                    }
                    else
                    {
                        D.dialogue = 16;
                    }
                }
                else if (eventNum == 15 && notDone)
                {
                    // One-shot with no speaker.
                    D.dialogue = 13;
                    D.dialoguePerso = -1;
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 16)
                {
                    // Map 1 start (1,18) sits next to its (1,17) trigger for event 22, which leads
                    // back to map 0.
                    D.getPerso().setMapNum(hero, 1);
                    D.teleport(hero, new Point(1, 18));
                }
                else if (eventNum == 17)
                {
                    // First call only announces the move and names D character 17 as speaker; the
                    // move happens in the branch above.
                    D.dialogue = 37;
                    D.dialoguePerso = 17;
                }
                else if (eventNum == 18)
                {
                    // Speaker 16 is the map 0 entry at (9,4).
                    D.dialogue = 42;
                    D.dialoguePerso = 16;
                }
                else if (eventNum == 19)
                {
                    // Speaker 26 is the map 0 entry at (18,4).
                    D.dialogue = 44;
                    D.dialoguePerso = 26;
                }
                else if (eventNum == 20 && notDone)
                {
                    // Map 1's type 2 trigger fires this once all twelve of its entries are dead.
                    eventDone[eventNum] = true;
                    D.dialogue = 33;
                    D.dialoguePerso = -1;
                }
                else if (eventNum == 21)
                {
                    // Moves D character 0 rather than the current hero, to (26,26) on map 2, the
                    // tile of that map's event 24 trigger.
                    D.getPerso().setMapNum(0, 2);
                    D.teleport(0, new Point(26, 26));
                }
                else if (eventNum == 22)
                {
                    // Not marked done here, so loadEvent's replay for 22 depends on setEventDone
                    // having set it.
                    D.getPerso().setMapNum(hero, 0);
                    D.teleport(hero, new Point(1, 15));
                }
                else if (eventNum == 23)
                {
                    // D character 4 must be alive and in camp -1. The first branch moves it to
                    // camp 1, so further triggers do nothing until it is in camp -1 again.
                    if (D.getPerso().isAlive(4) && D.getPerso().getCamp(4) == -1)
                    {
                        if (!eventDone[25])
                        {
                            // Before event 25 is done, dialogue 34 plays and character 4 changes
                            // side; afterwards dialogue 36 names it as speaker.
                            D.dialogue = 34;
                            D.getPerso().setCamp(4, 1);
                        }
                        else
                        {
                            D.dialogue = 36;
                            D.dialoguePerso = 4;
                        }
                    }
                }
                else if (eventNum == 24 && notDone)
                {
                    D.dialogue = 35;
                    D.dialoguePerso = -1;
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 25 && notDone)
                {
                    // Reads the table flag of spawn 0, the same character as D index 4, instead of
                    // D.getPerso().isAlive. That flag stays true unless delete ran on it.
                    if (alive[D.mapNum, 0])
                    {
                        D.dialogue = 36;
                        D.dialoguePerso = 4;
                        eventDone[eventNum] = true;
                    }
                }
                else if (eventNum == 26 && notDone)
                {
                    // One-shot on map 6's arrival tile.
                    D.dialogue = 38;
                    D.dialoguePerso = -1;
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 27)
                {
                    // Repeatable, with no done flag; it sits on edge tiles of several maps (3, 6,
                    // 10, 12).
                    D.dialogue = 39;
                    D.dialoguePerso = -1;
                }
                else if (eventNum == 28)
                {
                    // First call; the hero moves to map 16 when this event runs again while the
                    // dialogue is open.
                    D.dialogue = 40;
                    D.dialoguePerso = 40;
                }
                else if (eventNum == 29)
                {
                    // While D.friend is false only dialogue 41 plays. Otherwise, with a living
                    // speaker, characters 4 to 11 (map 16's first eight entries) get life 0. The
                    // event is never marked done, so it can repeat.
                    if (!D.friend)
                    {
                        D.dialogue = 41;
                    }
                    else if (D.dialoguePerso != -1 && D.getPerso().isAlive(D.dialoguePerso))
                    {
                        for (int i = 0; i <= 7; i++)
                        {
                            D.getPerso().setLife(i + 4, 0);
                        }
                        D.dialogue = 51;
                    }
                }
                else if (eventNum == 30 && notDone)
                {
                    D.dialogue = 43;
                    D.dialoguePerso = -1;
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 31 && notDone)
                {
                    // One-shot: chapter animation 6, character 2 placed on map 12 at (4,18) and
                    // character 4 set to life -1.
                    D.setChapterAnim(6);
                    D.teleport(2, new Point(4, 18));
                    D.getPerso().setMapNum(2, 12);
                    D.getPerso().setLife(4, -1);
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 32)
                {
                    // Events 32 and 33 link map 12 (17,3) and map 13 (24,2) in both directions.
                    D.getPerso().setMapNum(hero, 13);
                    D.teleport(hero, new Point(25, 5));
                }
                else if (eventNum == 33)
                {
                    D.teleport(hero, new Point(15, 5));
                    D.getPerso().setMapNum(hero, 12);
                }
                else if (eventNum == 34)
                {
                    // Map 14 arrival at (2,4).
                    D.getPerso().setMapNum(hero, 14);
                    D.teleport(hero, new Point(2, 4));
                }
                else if (eventNum == 35)
                {
                    // Indices 20 to 30 on map 13 are its eleven camp -1 entries, the ones that
                    // carry this event.
                    if (D.dialoguePerso != -1 && D.getPerso().isAlive(D.dialoguePerso))
                    {
                        D.dialogue = 46;
                        for (int i = 20; i <= 30; i++)
                        {
                            D.getPerso().setCamp(i, 2);
                        }
                    }
                }
                else if (eventNum == 36)
                {
                    // Lands next to map 14's (7,0) trigger for event 40, which leads back toward
                    // map 2.
                    D.teleport(hero, new Point(7, 1));
                    D.getPerso().setMapNum(hero, 14);
                }
                else if (eventNum == 37)
                {
                    if (D.dialoguePerso != -1 && D.getPerso().isAlive(D.dialoguePerso))
                    {
                        // Indices 17 to 24 on map 14 are its eight camp -1 entries.
                        for (int i = 17; i <= 24; i++)
                        {
                            D.getPerso().setCamp(i, 2);
                        }
                        D.dialogue = 47;
                    }
                }
                else if (eventNum == 38)
                {
                    // Events 38 and 39 send the hero to map 15 and map 13.
                    D.getPerso().setMapNum(hero, 15);
                    D.teleport(hero, new Point(3, 38));
                }
                else if (eventNum == 39)
                {
                    D.getPerso().setMapNum(hero, 13);
                    D.teleport(hero, new Point(14, 17));
                }
                else if (eventNum == 40)
                {
                    // (5,28) on map 2 is next to that map's (5,29) trigger for event 36.
                    D.teleport(hero, new Point(5, 28));
                    D.getPerso().setMapNum(hero, 2);
                }
                else if (eventNum == 41 && notDone)
                {
                    // One-shot; both (3,6) and (6,6) on map 14 carry it.
                    D.dialogue = 48;
                    D.dialoguePerso = -1;
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 42)
                {
                    // Events 42, 43 and 44 move the hero to maps 14, 3 and 16.
                    D.teleport(hero, new Point(3, 22));
                    D.getPerso().setMapNum(hero, 14);
                }
                else if (eventNum == 43)
                {
                    D.teleport(hero, new Point(13, 28));
                    D.getPerso().setMapNum(hero, 3);
                }
                else if (eventNum == 44)
                {
                    D.teleport(hero, new Point(4, 4));
                    D.getPerso().setMapNum(hero, 16);
                }
                else if (eventNum == 45)
                {
                    if (D.dialoguePerso != -1 && D.getPerso().isAlive(D.dialoguePerso))
                    {
                        // Indices 24 to 33 on map 15 are its ten camp -1 entries.
                        for (int i = 24; i <= 33; i++)
                        {
                            D.getPerso().setCamp(i, 2);
                        }
                        D.dialogue = 49;
                    }
                }
                else if (eventNum == 46)
                {
                    // Same destination tile as event 69, on different maps.
                    D.getPerso().setMapNum(hero, 15);
                    D.teleport(hero, new Point(36, 6));
                }
                else if (eventNum == 47)
                {
                    if (D.dialoguePerso != -1 && D.getPerso().isAlive(D.dialoguePerso))
                    {
                        // On map 16 these are the three entries at (16,8), (18,4) and (17,4).
                        D.getPerso().setCamp(19, 2);
                        D.getPerso().setCamp(20, 2);
                        D.getPerso().setCamp(21, 2);
                        D.dialogue = 50;
                    }
                }
                else if (eventNum == 48)
                {
                    // Map 17 arrival at (15,27).
                    D.getPerso().setMapNum(hero, 17);
                    D.teleport(hero, new Point(15, 27));
                }
                else if (eventNum == 49)
                {
                    // Repeatable: while character 4 lives, each trigger replays dialogue 52 and
                    // sets camp 1.
                    if (D.getPerso().isAlive(4))
                    {
                        D.dialogue = 52;
                        D.getPerso().setCamp(4, 1);
                    }
                }
                else if (eventNum == 50)
                {
                    // Character 4 speaks dialogue 53 and is then set to life 0; both (1,26) and
                    // (1,27) on map 3 carry this event.
                    if (D.getPerso().isAlive(4))
                    {
                        D.dialogue = 53;
                        D.dialoguePerso = 4;
                        D.getPerso().setLife(4, 0);
                    }
                }
                else if (eventNum == 51)
                {
                    // Events 51 and 52 move the hero to maps 15 and 16.
                    D.getPerso().setMapNum(hero, 15);
                    D.teleport(hero, new Point(10, 1));
                }
                else if (eventNum == 52)
                {
                    D.teleport(hero, new Point(16, 17));
                    D.getPerso().setMapNum(hero, 16);
                }
                else if (eventNum == 53)
                {
                    // The nested call shows dialogue 55 and marks 54 done, so only the first run
                    // of event 53 changes the dialogue. That call also sets lastEvent to 54 before
                    // this call overwrites it with 53.
                    if (!eventDone[54])
                    {
                        doEvent(54);
                    }
                    // For k 13 to 16, tiles are cleared on columns 12, 17, 6 and 23, on rows 12
                    // and 6, and on columns 6 and 12 for rows 22 to 25; (19,17) is cleared after
                    // the loop.
                    for (int k = 13; k < 17; k++)
                    {
                        D.getMap().setDeco(new Point(12, k), 0);
                        D.getMap().setDeco(new Point(17, k), 0);
                        D.getMap().setDeco(new Point(k, 12), 0);
                        D.getMap().setDeco(new Point(6, k), 0);
                        D.getMap().setDeco(new Point(23, k), 0);
                        D.getMap().setDeco(new Point(k, 6), 0);
                        D.getMap().setDeco(new Point(6, k + 9), 0);
                        D.getMap().setDeco(new Point(12, k + 9), 0);
                    }
                    D.getMap().setDeco(new Point(19, 17), 0);
                    // i + 4 covers D indices 7 to 22, map 17's sixteen camp -1 entries.
                    for (int i = 3; i < 19; i++)
                    {
                        D.getPerso().setCamp(i + 4, 2);
                    }
                }
                else if (eventNum == 54)
                {
                    // One-shot; reached from event 53 when not yet done.
                    D.dialogue = 55;
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 55)
                {
                    // One-shot on the four map 17 tiles from (13,17) to (16,17).
                    D.dialogue = 54;
                    D.dialoguePerso = 4;
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 56)
                {
                    // Writes values to the same tiles event 53 clears: 24 on the column tiles and
                    // 17 on the row tiles and (19,17). It is never marked done.
                    for (int k = 13; k < 17; k++)
                    {
                        D.getMap().setDeco(new Point(12, k), 24);
                        D.getMap().setDeco(new Point(17, k), 24);
                        D.getMap().setDeco(new Point(k, 12), 17);
                        D.getMap().setDeco(new Point(6, k), 24);
                        D.getMap().setDeco(new Point(23, k), 24);
                        D.getMap().setDeco(new Point(k, 6), 17);
                        D.getMap().setDeco(new Point(6, k + 9), 24);
                        D.getMap().setDeco(new Point(12, k + 9), 24);
                    }
                    D.getMap().setDeco(new Point(19, 17), 17);
                }
                else if (eventNum == 57)
                {
                    // One-shot while any of characters 4 to 6 lives; all three, map 17's camp 1
                    // entries, are then set to life -1.
                    if (D.getPerso().isAlive(4) || D.getPerso().isAlive(5) || D.getPerso().isAlive(6))
                    {
                        D.dialogue = 56;
                        eventDone[eventNum] = true;
                        D.getPerso().setLife(4, -1);
                        D.getPerso().setLife(5, -1);
                        D.getPerso().setLife(6, -1);
                    }
                }
                else if (eventNum == 58)
                {
                    // Events 58 to 66 each move the hero to a fixed tile on another map, with no
                    // condition and no done flag.
                    D.getPerso().setMapNum(hero, 5);
                    D.teleport(hero, new Point(1, 34));
                }
                else if (eventNum == 59)
                {
                    D.teleport(hero, new Point(28, 24));
                    D.getPerso().setMapNum(hero, 17);
                }
                else if (eventNum == 60)
                {
                    D.getPerso().setMapNum(hero, 6);
                    D.teleport(hero, new Point(36, 2));
                }
                else if (eventNum == 61)
                {
                    D.teleport(hero, new Point(6, 4));
                    D.getPerso().setMapNum(hero, 5);
                }
                else if (eventNum == 62)
                {
                    // The hero is teleported, moved to map 7, then teleported again, so the hero
                    // ends at (19,14) on map 7.
                    D.teleport(hero, new Point(15, 15));
                    D.getPerso().setMapNum(hero, 7);
                    D.teleport(hero, new Point(19, 14));
                }
                else if (eventNum == 63)
                {
                    D.teleport(hero, new Point(1, 10));
                    D.getPerso().setMapNum(hero, 18);
                }
                else if (eventNum == 64)
                {
                    D.teleport(hero, new Point(2, 10));
                    D.getPerso().setMapNum(hero, 18);
                }
                else if (eventNum == 65)
                {
                    D.getPerso().setMapNum(hero, 17);
                    D.teleport(hero, new Point(26, 3));
                }
                else if (eventNum == 66)
                {
                    D.getPerso().setMapNum(hero, 6);
                    D.teleport(hero, new Point(38, 4));
                }
                else if (eventNum == 67)
                {
                    // Indices 4 to 8 are all five of map 18's entries.
                    if (D.dialoguePerso != -1 && D.getPerso().isAlive(D.dialoguePerso))
                    {
                        for (int i = 4; i <= 8; i++)
                        {
                            D.getPerso().setCamp(i, 2);
                        }
                        D.dialogue = 57;
                    }
                }
                else if (eventNum == 68)
                {
                    D.getPerso().setMapNum(hero, 19);
                    D.teleport(hero, new Point(3, 21));
                }
                else if (eventNum == 69)
                {
                    D.getPerso().setMapNum(hero, 6);
                    D.teleport(hero, new Point(36, 6));
                }
                else if (eventNum == 70)
                {
                    D.getPerso().setMapNum(hero, 8);
                    D.teleport(hero, new Point(35, 35));
                }
                else if (eventNum == 71)
                {
                    // Repeatable: sets character 4 (map 7's type 14 entry) to camp 1 and shows
                    // dialogue 58.
                    D.getPerso().setCamp(4, 1);
                    D.dialogue = 58;
                }
                else if (eventNum == 72)
                {
                    // One-shot once map 7's four level 8 entries are dead and character 4 lives;
                    // character 4 then leaves with life -1.
                    if (D.getPerso().isAlive(4))
                    {
                        D.dialoguePerso = 4;
                        D.dialogue = 59;
                        eventDone[eventNum] = true;
                        D.getPerso().setLife(4, -1);
                    }
                }
                else if (eventNum == 73)
                {
                    // Map 7 arrival at (5,25).
                    D.teleport(hero, new Point(5, 25));
                    D.getPerso().setMapNum(hero, 7);
                }
                else if (eventNum == 74)
                {
                    // Character 4 here is map 8's entry at (20,20), the tile of this trigger.
                    if (D.getPerso().isAlive(4))
                    {
                        D.getPerso().setCamp(4, 1);
                        D.dialoguePerso = 4;
                        D.dialogue = 60;
                    }
                }
                else if (eventNum == 75)
                {
                    // Map 18 arrival at (17,17), next to its (18,17) trigger for event 68.
                    D.teleport(hero, new Point(17, 17));
                    D.getPerso().setMapNum(hero, 18);
                }
                else if (eventNum == 76)
                {
                    // Character 4 here is map 19's entry at (1,25); it shares dialogue 61 with
                    // event 84.
                    if (D.getPerso().isAlive(4))
                    {
                        D.getPerso().setCamp(4, 1);
                        D.dialoguePerso = 4;
                        D.dialogue = 61;
                    }
                }
                else if (eventNum == 77)
                {
                    // Indices 5 to 11 are map 19's spawn 1 to 7, the entries that carry this
                    // event.
                    if (D.dialoguePerso != -1 && D.getPerso().isAlive(D.dialoguePerso))
                    {
                        for (int i = 5; i <= 11; i++)
                        {
                            D.getPerso().setCamp(i, 2);
                        }
                        D.dialogue = 62;
                    }
                }
                else if (eventNum == 78)
                {
                    // As in events 79 to 81, the first teleport to (5,5) comes before the map
                    // change and the second sets the final tile, here (37,37) on map 20.
                    D.teleport(hero, new Point(5, 5));
                    D.getPerso().setMapNum(hero, 20);
                    D.teleport(hero, new Point(37, 37));
                }
                else if (eventNum == 79)
                {
                    D.teleport(hero, new Point(5, 5));
                    D.getPerso().setMapNum(hero, 8);
                    D.teleport(hero, new Point(18, 1));
                }
                else if (eventNum == 80)
                {
                    D.teleport(hero, new Point(5, 5));
                    D.getPerso().setMapNum(hero, 19);
                    D.teleport(hero, new Point(27, 27));
                }
                else if (eventNum == 81)
                {
                    D.teleport(hero, new Point(5, 5));
                    D.getPerso().setMapNum(hero, 20);
                    D.teleport(hero, new Point(22, 38));
                }
                else if (eventNum == 82)
                {
                    // Map 21 arrival at (3,3).
                    D.teleport(hero, new Point(3, 3));
                    D.getPerso().setMapNum(hero, 21);
                }
                else if (eventNum == 83)
                {
                    // Character 4 is map 20's entry at (10,4).
                    if (D.dialoguePerso != -1 && D.getPerso().isAlive(D.dialoguePerso))
                    {
                        D.getPerso().setCamp(4, 2);
                        D.dialogue = 63;
                    }
                }
                else if (eventNum == 84)
                {
                    // On maps 20, 21 and 22, event 84 sits on spawn 1, so the speaker checked is
                    // also D character 5.
                    if (D.dialoguePerso != -1 && D.getPerso().isAlive(D.dialoguePerso))
                    {
                        D.getPerso().setCamp(5, 1);
                        D.dialogue = 61;
                    }
                }
                else if (eventNum == 85)
                {
                    // Map 20 arrival at (12,5).
                    D.teleport(hero, new Point(12, 5));
                    D.getPerso().setMapNum(hero, 20);
                }
                else if (eventNum == 86)
                {
                    // Runs when any of characters 4, 6 or 7 lives and the deco at (7,15) is not 0.
                    // The first living one of 4, 6, 7 becomes speaker and all three go to camp 2.
                    if (D.getPerso().isAlive(4) || D.getPerso().isAlive(6) || D.getPerso().isAlive(7))
                    {
                        if (D.getMap().getDeco(new Point(7, 15)) != 0)
                        {
                            if (D.getPerso().isAlive(4))
                            {
                                D.dialoguePerso = 4;
                            }
                            else if (D.getPerso().isAlive(6))
                            {
                                D.dialoguePerso = 6;
                            }
                            else if (D.getPerso().isAlive(7))
                            {
                                D.dialoguePerso = 7;
                            }
                            D.getPerso().setCamp(4, 2);
                            D.getPerso().setCamp(6, 2);
                            D.getPerso().setCamp(7, 2);
                            D.dialogue = 64;
                        }
                    }
                    // Runs whether or not the dialogue branch did, and after the (7,15) deco test,
                    // clearing column 7 for rows 15 to 23.
                    for (int y = 15; y < 24; y++)
                    {
                        D.getMap().setDeco(new Point(7, y), 0);
                    }
                }
                else if (eventNum == 87)
                {
                    // Events 87, 88 and 89 link maps 21, 22 and 23.
                    D.teleport(hero, new Point(26, 4));
                    D.getPerso().setMapNum(hero, 22);
                }
                else if (eventNum == 88)
                {
                    D.teleport(hero, new Point(3, 19));
                    D.getPerso().setMapNum(hero, 21);
                }
                else if (eventNum == 89)
                {
                    D.teleport(hero, new Point(10, 2));
                    D.getPerso().setMapNum(hero, 23);
                }
                else if (eventNum == 90)
                {
                    // Character 5, map 22's (22,2) entry, is left out; it is handled by event 84.
                    if (D.dialoguePerso != -1 && D.getPerso().isAlive(D.dialoguePerso))
                    {
                        D.getPerso().setCamp(4, 2);
                        for (int i = 6; i <= 11; i++)
                        {
                            D.getPerso().setCamp(i, 2);
                        }
                        D.dialogue = 65;
                    }
                }
                else if (eventNum == 91 && notDone)
                {
                    // One-shot for hero 2; other heroes leave it pending.
                    if (hero == 2)
                    {
                        eventDone[eventNum] = true;
                        D.dialogue = 25;
                        D.dialoguePerso = -1;
                    }
                }
                else if (eventNum == 92)
                {
                    // Dialogue depends on the hero: 0 gives 14, 3 gives 22, 1 gives 27 before
                    // event 105 and 31 after. Hero 2 gets none.
                    if (hero == 0)
                    {
                        D.dialogue = 14;
                    }
                    else if (hero == 3)
                    {
                        D.dialogue = 22;
                    }
                    else if (hero == 1)
                    {
                        if (!eventDone[105])
                        {
                            D.dialogue = 27;
                        }
                        else
                        {
                            D.dialogue = 31;
                        }
                    }
                }
                else if (eventNum == 93)
                {
                    // Same pattern as event 92: 15, 23, and 28 or 32 for hero 1.
                    if (hero == 0)
                    {
                        D.dialogue = 15;
                    }
                    else if (hero == 3)
                    {
                        D.dialogue = 23;
                    }
                    else if (hero == 1)
                    {
                        if (!eventDone[105])
                        {
                            D.dialogue = 28;
                        }
                        else
                        {
                            D.dialogue = 32;
                        }
                    }
                }
                else if (eventNum == 95 && notDone)
                {
                    // One-shot on map 4's starting tile (5,31).
                    D.dialogue = 16;
                    D.dialoguePerso = -1;
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 96)
                {
                    // Only hero 0 gets a dialogue: 17 before event 97, 19 after it.
                    if (hero == 0)
                    {
                        if (!eventDone[97])
                        {
                            D.dialogue = 17;
                        }
                        else
                        {
                            D.dialogue = 19;
                        }
                    }
                }
                else if (eventNum == 97)
                {
                    // Fired by map 4's type 2 trigger once characters 7 to 13 are dead.
                    D.dialogue = 18;
                    D.dialoguePerso = -1;
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 98)
                {
                    // Each of the four checks rereads D.actualHero[D.firstHero] instead of using
                    // hero. Example for hero 0 with event 97 done: character 3 is placed on map 4
                    // at (17,20), the event 99 tile that needs hero 3, and character 0 is moved to
                    // map 0 at (0,0).
                    if (eventDone[97] && D.actualHero[D.firstHero] == 0)
                    {
                        D.launchTransition();
                        D.getPerso().setMapNumSimple(3, 4);
                        D.teleport(3, new Point(17, 20));
                        D.getPerso().setMapNumSimple(0, 0);
                        D.teleport(0, new Point(0, 0));
                    }
                    // Hero 3 hands over to character 2 at (18,22), the event 102 tile that needs
                    // hero 2.
                    if (D.actualHero[D.firstHero] == 3)
                    {
                        D.launchTransition();
                        D.getPerso().setMapNumSimple(2, 4);
                        D.teleport(2, new Point(18, 22));
                        D.getPerso().setMapNumSimple(3, 3);
                        D.teleport(3, new Point(0, 0));
                    }
                    // Hero 2 hands over to character 1 at (5,34) on map 4.
                    if (D.actualHero[D.firstHero] == 2)
                    {
                        D.launchTransition();
                        D.getPerso().setMapNumSimple(1, 4);
                        D.teleport(1, new Point(5, 34));
                        D.getPerso().setMapNumSimple(2, 2);
                        D.teleport(2, new Point(0, 0));
                    }
                    // Hero 1 goes on only after event 105, the map 4 group of six.
                    if (D.actualHero[D.firstHero] == 1 && eventDone[105])
                    {
                        if (!G.trial)
                        {
                            // Outside trial mode, all four characters go to map 0 onto the event
                            // 19, 15, 18 and 17 tiles. D.friend is cleared and every hero except
                            // firstHero stops playing.
                            D.setChapterAnim(0);
                            D.friend = false;
                            for (int i = 0; i < 4; i++)
                            {
                                if (i != D.firstHero)
                                {
                                    D.playing[i] = false;
                                }
                            }
                            D.launchTransition();
                            D.getPerso().setDirection(0, 3);
                            D.getPerso().setDirection(1, 0);
                            D.getPerso().setDirection(2, 1);
                            D.getPerso().setDirection(3, 2);
                            D.getPerso().setMapNumSimple(0, 0);
                            D.getPerso().setMapNumSimple(2, 0);
                            D.getPerso().setMapNumSimple(3, 0);
                            D.getPerso().setMapNumSimple(1, 0);
                            D.teleport(1, new Point(13, 2));
                            D.teleport(0, new Point(13, 18));
                            D.teleport(2, new Point(10, 3));
                            D.teleport(3, new Point(15, 15));
                        }
                        else
                        {
                            // In trial mode, chapter animation 8 plays and a random map is
                            // generated at difficulty 0 with godMode off.
                            D.setChapterAnim(8);
                            D.randomMap = true;
                            D.difficulty = 0;
                            G.godMode = false;
                            D.createNewMap();
                        }
                    }
                }
                else if (eventNum == 99 && notDone)
                {
                    if (hero == 3)
                    {
                        // One-shot for hero 3: character 14 (map 4's spawn 10, which starts at
                        // (39,39)) gets life 1 and moves to (4,25), and character 6 moves to
                        // (0,0). loadEvent later puts character 6 at (39,39).
                        D.dialogue = 20;
                        D.dialoguePerso = -1;
                        eventDone[eventNum] = true;
                        D.getPerso().setLife(14, 1);
                        D.teleport(14, new Point(4, 25));
                        D.teleport(6, new Point(0, 0));
                        eventDone[eventNum] = true;
                    }
                }
                else if (eventNum == 100 && notDone)
                {
                    if (hero == 3)
                    {
                        // One-shot for hero 3: character 14 moves to camp 1.
                        D.dialogue = 21;
                        D.getPerso().setCamp(14, 1);
                        D.dialoguePerso = -1;
                        eventDone[eventNum] = true;
                    }
                }
                else if (eventNum == 102 && notDone)
                {
                    if (hero == 2)
                    {
                        // One-shot for hero 2 on the tile event 98 gives character 2.
                        D.dialogue = 24;
                        D.dialoguePerso = -1;
                        eventDone[eventNum] = true;
                    }
                }
                else if (eventNum == 103 && notDone)
                {
                    if (hero == 1)
                    {
                        // One-shot for hero 1: characters 0 and 3 are placed on map 4 next to the
                        // trigger, character 6 moves to (25,25), the event 104 tile, and character
                        // 3 speaks dialogue 26.
                        D.teleport(0, new Point(15, 31));
                        D.teleport(3, new Point(15, 30));
                        D.getPerso().setMapNumSimple(0, 4);
                        D.getPerso().setMapNumSimple(3, 4);
                        D.teleport(6, new Point(25, 25));
                        D.dialogue = 26;
                        D.dialoguePerso = 3;
                        eventDone[eventNum] = true;
                    }
                }
                else if (eventNum == 104 && !eventDone[105])
                {
                    // Repeats dialogue 29 until event 105 is done, then does nothing.
                    D.dialogue = 29;
                }
                else if (eventNum == 105 && notDone)
                {
                    // One-shot with no speaker.
                    D.dialogue = 30;
                    D.dialoguePerso = -1;
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 106)
                {
                    // Events 106, 107, 109 to 112 and 117 each move the hero with no condition or
                    // done flag.
                    D.teleport(hero, new Point(12, 3));
                    D.getPerso().setMapNum(hero, 22);
                }
                else if (eventNum == 107)
                {
                    D.getPerso().setMapNum(hero, 11);
                    D.teleport(hero, new Point(20, 1));
                }
                else if (eventNum == 108)
                {
                    if (D.dialoguePerso != -1 && D.getPerso().isAlive(D.dialoguePerso))
                    {
                        // On map 23, spawn 0 to 5 (the six type 12 entries) go to camp 1 and D
                        // indices 10 to 14 (spawn 6 to 10) go to camp 2.
                        for (int i = 0; i < 6; i++)
                        {
                            D.getPerso().setCamp(i + 4, 1);
                        }
                        for (int i = 10; i <= 14; i++)
                        {
                            D.getPerso().setCamp(i, 2);
                        }
                        D.dialogue = 66;
                    }
                }
                else if (eventNum == 109)
                {
                    D.teleport(hero, new Point(10, 18));
                    D.getPerso().setMapNum(hero, 23);
                }
                else if (eventNum == 110)
                {
                    D.teleport(hero, new Point(27, 15));
                    D.getPerso().setMapNum(hero, 10);
                }
                else if (eventNum == 111)
                {
                    D.teleport(hero, new Point(15, 28));
                    D.getPerso().setMapNum(hero, 9);
                }
                else if (eventNum == 112)
                {
                    D.teleport(hero, new Point(20, 10));
                    D.getPerso().setMapNum(hero, 11);
                }
                else if (eventNum == 113)
                {
                    // Map 9's spawn 0 and 1, D characters 4 and 5, move to camp 1.
                    if (D.dialoguePerso != -1 && D.getPerso().isAlive(D.dialoguePerso))
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            D.getPerso().setCamp(i + 4, 1);
                        }
                        D.dialogue = 67;
                    }
                }
                else if (eventNum == 114)
                {
                    if (D.dialoguePerso != -1 && D.getPerso().isAlive(D.dialoguePerso))
                    {
                        // Map 9's spawn 2 to 6 (characters 6 to 10) go to camp 1 and spawn 7 to 11
                        // (characters 11 to 15) go to camp 2, the group watched by the type 2
                        // trigger.
                        for (int i = 2; i < 7; i++)
                        {
                            D.getPerso().setCamp(i + 4, 1);
                        }
                        for (int i = 7; i < 12; i++)
                        {
                            D.getPerso().setCamp(i + 4, 2);
                        }
                        D.dialogue = 68;
                    }
                }
                else if (eventNum == 115)
                {
                    // Fired once characters 11 to 15 are dead. The two loops together set
                    // characters 4 to 10 to life -1.
                    D.dialogue = 69;
                    D.dialoguePerso = -1;
                    for (int i = 0; i < 2; i++)
                    {
                        D.getPerso().setLife(i + 4, -1);
                    }
                    for (int i = 2; i < 7; i++)
                    {
                        D.getPerso().setLife(i + 4, -1);
                    }
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 116)
                {
                    // Sets characters 10 to 14, map 23's second group, to life -1.
                    for (int i = 6; i < 11; i++)
                    {
                        D.getPerso().setLife(i + 4, -1);
                    }
                    eventDone[eventNum] = true;
                }
                else if (eventNum == 117)
                {
                    // Same destination as event 110, reached from map 9 instead of map 11.
                    D.getPerso().setMapNum(hero, 10);
                    D.teleport(hero, new Point(27, 15));
                }
                else if (eventNum == 118 && hero == 1)
                {
                    // The hero test is part of the branch condition, so for other heroes event 118
                    // matches no branch and only lastEvent changes.
                    D.dialoguePerso = -1;
                    D.dialogue = 70;
                    eventDone[eventNum] = true;
                }
            }
            // Reached on every path, including those that changed nothing.
            lastEvent = eventNum;
        }

        /// <summary>
        /// Writes the deco value through D's current map, as events 53, 56 and 86 do directly.
        /// </summary>
        private void addObstacle(Point pos, int type)
        {
            D.getMap().setDeco(pos, type);
        }
    }
}
