/*
 * Keeps a fixed pool of up to 1000 projectiles in parallel arrays, indexed by slot number.
 * addBullet fills the first slot whose life has run out, or appends a new one, and gives it 40
 * ticks of life. Each update call moves every live bullet 6 units in its direction and then tests
 * the tile under it. A bullet stops when it hits a character of the opposing side, a blocked or
 * ground-2 tile, or decoration 7, which also removes a lock through D. The getters let other code
 * read each slot by index, up to getNB.
 */
using Microsoft.Xna.Framework;

namespace Diplomatie
{
    class Bullet
    {
        Game1 G;
        Data D;
        /// <summary>
        /// Number of slots used since the last reset; slots below it whose PV is 0 or less are free
        /// for reuse.
        /// </summary>
        int bulletNb;
        int bulletMax = 1000;
        Vector2[] pos;
        int[] camp;
        int[] att;
        int[] type;

        /// <summary>
        /// Direction per bullet: 0 adds to Y, 1 subtracts from X, 2 adds to X, 3 subtracts from Y,
        /// as moveBulet applies it.
        /// </summary>
        int[] dir;
        /// <summary>
        /// Remaining ticks of life; a value of 0 or less marks the slot as dead and reusable.
        /// </summary>
        int[] PV;

        int pas = 6;
        public Bullet(Game1 G, Data D)
        {
            this.G = G;
            this.D = D;
            pos = new Vector2[bulletMax];
            camp = new int[bulletMax];
            att = new int[bulletMax];
            dir = new int[bulletMax];
            type = new int[bulletMax];
            PV = new int[bulletMax];
        }
        public void update()
        {
            for (int a = 0; a < bulletNb; a++)
            {
                if (PV[a] > 0)
                {
                    // Life drops before the move, so a new bullet with 40 life moves at most 40
                    // times, 240 units at a step of 6, unless something stops it first.
                    PV[a]--;
                    moveBulet(a);

                    checkCollision(a);
                }
            }
        }
        void checkCollision(int num)
        {
            Point p = new Point();
            // The float position is divided by the tile size and truncated to give the tile index;
            // for example, X 100 with tiles 32 wide gives tile 3.
            p.X = (int)(pos[num].X / G.caseSize.X);
            p.Y = (int)(pos[num].Y / G.caseSize.Y);
            if (D.getMap().inBorder(p))
            {
                int numP = D.getMap().getPerso(p);
                if (numP != -1)
                {
                    if (D.getPerso().isAlive(numP))
                    {
                        int tcamp = D.getPerso().getCamp(numP);
                        // Camps 0 and 1 count as one side and camp 2 as the other; a hit ends the
                        // bullet and passes its attack value to the target.
                        if ((camp[num] == 0 || camp[num] == 1) && tcamp == 2)
                        {
                            PV[num] = 0;
                            D.getPerso().attacked(numP, att[num]);
                        }
                        if ((tcamp == 0 || tcamp == 1) && camp[num] == 2)
                        {
                            PV[num] = 0;
                            D.getPerso().attacked(numP, att[num]);
                        }
                    }
                }
                // These checks run even after a hit, so a bullet that enters a tile with
                // decoration 7 still removes the lock.
                if (D.getMap().getGround(p) == 2 || D.getMap().isBlocked(p))
                {
                    PV[num] = 0;
                }
                if (D.getMap().getDeco(p) == 7)
                {
                    D.deleteLock(p);
                    PV[num] = 0;
                }
            }
        }
        void moveBulet(int num)
        {
            if (dir[num] == 0) pos[num].Y += pas;
            if (dir[num] == 1) pos[num].X -= pas;
            if (dir[num] == 2) pos[num].X += pas;
            if (dir[num] == 3) pos[num].Y -= pas;
        }

        public void addBullet(Vector2 pos, int camp, int att,int dir,int type)
        {
            int i = 0;
            int numberToTake = -1;
            // Scans the used slots for the first dead one; if none is found, i ends at bulletNb
            // and the pool grows by one.
            for (i = 0; PV[i] > 0 && i<bulletNb ; i++)
            {
            }
            numberToTake = i;
            if (numberToTake == bulletNb)
            {
                bulletNb++;
            }
            PV[numberToTake] = 40;
            this.pos[numberToTake] = pos;
            this.camp[numberToTake] = camp;
            this.att[numberToTake] = att;
            this.dir[numberToTake] = dir;
            this.type[numberToTake] = type;
        }
        public bool isAlive(int num)
        {
            if (PV[num] > 0) return true;
            return false;
        }
        internal int getNB()
        {
            return bulletNb;
        }
        internal Vector2 getPos(int num)
        {
            return pos[num];
        }
        internal float getPV(int num)
        {
            return PV[num];
        }
        internal int getType(int num)
        {
            return type[num];
        }
        internal int getDir(int num)
        {
            return dir[num];
        }
        internal void reset()
        {
            // Only the count is cleared; old data stays in the arrays and is overwritten as slots
            // are taken again.
            bulletNb = 0;
        }
    }
}
