/*
 * Stores every character as one slot across parallel arrays of max entries, so a character is just
 * an index shared by all of them and by the damage-popup table. Slots 0-3 are reserved for camp 0
 * and reused by addPerso. Other camps are appended at persoNb, which returns to 4 only through
 * resetMap or reset. update drives timers, death and melee strikes for slots below persoNb, while
 * attack and attacked move life between camps. setCarac derives stats from type and level.
 */
using Microsoft.Xna.Framework;

namespace Diplomatie
{
    class Personnage
    {
        private Game1 G;
        private Data D;

        /// <summary>
        /// pos holds the pixel coordinates of the cell centre and casePos the cell index; addPerso
        /// and setPos keep both in step.
        /// </summary>
        private Point[] pos, casePos;
        private int[] type;
        private int[] HP,strengh,vitesse,HPMax; 
        private int[] dir, camp;
        /// <summary>
        /// mapNum has only four entries, so its getters and setters accept only slots 0-3.
        /// </summary>
        private int[] wait,waitMax,mapNum; 
        private int[] power;
        private bool[] alive;
        private bool[] distAttack;
        private Point[] objectif;
        private int[] XP, level;
        private bool[] follow;
        /// <summary>
        /// Timers set to 1 by setEnnemyFound or setEnnemyLost and lowered by 0.016 per update while
        /// positive; -1 marks the one not running.
        /// </summary>
        private float[] ennemyFound;
        private float[] ennemyLost;
        /// <summary>
        /// persoNb is the next slot for characters of camps other than 0 and the upper bound of the
        /// update loop; slots 0 to 3 always lie below it.
        /// </summary>
        int max = 1000;
        int persoNb = 4;

        /// <summary>
        /// Eight damage popups per character: X is the amount and Y the number of update ticks left
        /// to show it, negative when the entry is empty.
        /// </summary>
        private Point[,] degats;


        public Personnage(Game1 G, Data D)
        {
            this.G = G;
            this.D = D;
            reset();
        }

        /// <summary>
        /// Reallocates every array, which wipes all slots including 0-3, then puts persoNb back to
        /// 4 and calls init to mark everything dead.
        /// </summary>
        internal void reset()
        {
            pos = new Point[max];
            casePos = new Point[max];
            type = new int[max];
            HPMax = new int[max];
            HP = new int[max];
            strengh = new int[max];
            vitesse = new int[max];
            camp = new int[max];
            dir = new int[max];
            alive = new bool[max];
            distAttack = new bool[max];
            objectif = new Point[max];
            XP = new int[max];
            level = new int[max];
            wait = new int[max];
            waitMax = new int[max];
            follow = new bool[max];
            ennemyFound = new float[max];
            ennemyLost = new float[max];
            power = new int[max];
            mapNum = new int[4];
            degats = new Point[max, 8];

            persoNb = 4;
            init();
        }


        /// <summary>
        /// Marks every slot dead and clears wait, objective and ennemyFound. It leaves persoNb
        /// alone, so calling init by itself keeps the append position where it was.
        /// </summary>
        internal void init()
        {
                for (int i = 0; i < max; i++)
                {
                    wait[i] = 0;
                    alive[i] = false;
                    objectif[i]=new Point(-1,-1);
                    ennemyFound[i] = -1;
                }

            for (int i=0; i<4; i++)
            {
                mapNum[i] = 0;
            }
        }

            internal Point getPos(int num)
            {
            return pos[num];
        }
            internal Point getCasePos(int num)
            {
            return casePos[num];
        }

            /// <summary>
            /// Camp 0 takes the first dead slot among 0-3 and resets its map number; if all four
            /// are alive, num stays 0 and slot 0 is overwritten. Other camps take slot persoNb,
            /// which is then advanced. type and level are stored before setCarac and
            /// attaquantDistance because both read them. Example with 32-pixel cells: cell (3, 5)
            /// becomes pixel (112, 176).
            /// </summary>
            internal int addPerso(int type, Point pos, int dir,int camp,int level)
            {
            int num = 0;
            if (camp == 0)
            {
                bool found = false;
                for (int i=0; i<4 && !found; i++)
                {
                    if (!alive[i])
                    {
                        num = i;
                        found = true;
                        mapNum[i] = 0;

                    }
                }
            }
            else
            {
                num = persoNb;
            }

            this.dir[num] = dir;
            this.type[num] = type;
            this.pos[num] = new Point();

            casePos[num].X = pos.X;
            casePos[num].Y = pos.Y;
            this.pos[num].X = pos.X * G.caseSize.X + G.caseSize.X / 2;
            this.pos[num].Y = pos.Y * G.caseSize.Y + G.caseSize.Y / 2;
               
            this.camp[num] = camp;
            alive[num] = true;
            XP[num] = 0;
            this.level[num] = level;
            if (camp != 0) persoNb++;
            setCarac(num);
            attaquantDistance(num);

            return num;
        }

            public void attaquantDistance(int num)
            {
            int id = type[num];
            // Types 0, 4, 14, 22 and 23 are ranged, and update never triggers a melee strike for
            // them.
            if (id == 0 || id == 4 || id == 14 || id == 22 || id == 23)
            {
                distAttack[num] = true;
            }
            else distAttack[num] = false;
            }

            /// <summary>
            /// Only stores the level; strength, speed and life keep their old values until setCarac
            /// runs again.
            /// </summary>
            public void setLevel(int num, int level)
            {
            this.level[num] = level;
           

        }
        /// <summary>
        /// Each type has base values plus a per-level increase, using integer division where the
        /// level is divided. The ifs are independent, so a type outside 0-25 keeps whatever stats
        /// the slot held. Types 3 and 7 get negative strength, and since attacked subtracts
        /// strength from HP their hits raise the target's life. Example: type 0 at level 2 gets
        /// strength 7, speed 12, max life 29.
        /// </summary>
        public void setCarac(int num)
        {
            if (type[num] ==0)
            {
            // guerrier
            strengh[num] = 5 + level[num] * 1;
            vitesse[num] = 10 + level[num] * 1;
            HPMax[num] = 25 +level[num] * 2;

        }

        if (type[num] == 1)
        {
            //brute
            strengh[num] = 10 + level[num] * 1;
            vitesse[num] = 10 + level[num] * 1;
            HPMax[num] = 20 + level[num] * 2;
        }

        if (type[num] == 2)
        {
            //voleur
            strengh[num] = 5 + level[num] * 1;
            vitesse[num] = 15 + level[num] * 1;
            HPMax[num] =20 + level[num] * 2;
        }

        if (type[num] == 3)
        {
            // Mage
            strengh[num] = -3 - level[num] / 2;
            vitesse[num] = 10 + level[num] * 1;
            HPMax[num] = 25 + level[num] * 2;
        }

        if (type[num] == 4)
        {
            //Archer
            strengh[num] = 5 + level[num] * 1;
            vitesse[num] = 20 + level[num] * 1;
            HPMax[num] = 35 + level[num] * 2;
        }

        if (type[num] == 5)
        {
            // Assassin
            strengh[num] = 15 + level[num] * 1;
            vitesse[num] = 10 + level[num] * 1;
            HPMax[num] = 30 + level[num] * 2;
        }

        if (type[num] == 6)
        {
            //Paladin
            strengh[num] = 10 + level[num] * 1;
            vitesse[num] = 15 + level[num] * 1;
            HPMax[num] = 35 + level[num] * 2;
        }
        if (type[num] == 7)
        {
            //Sorcier
            strengh[num] = -10 - level[num] * 1;
            vitesse[num] = 15 + level[num] * 1;
            HPMax[num] = 35 + level[num] * 2;
        }
        if (type[num] == 8)
        {
            //Berzerker
            strengh[num] = 5 + level[num] * 1;
            vitesse[num] = 5 + level[num] * 1;
            HPMax[num] = 30 + level[num] * 2;
        }
        if (type[num] == 9)
        {
            //Tank
            strengh[num] = 5 + level[num] * 1;
            vitesse[num] = 5 + level[num] * 1;
            HPMax[num] = 50 + level[num] * 2;
        }
        if (type[num] == 10)
        {// Rat
            strengh[num] = 1 ;
            vitesse[num] = 10 ;
            HPMax[num] = 10 + level[num] * 2;
        }
        if (type[num] == 11)
        {
            //Raton-voleur
            strengh[num] = 5 + level[num] * 1;
            vitesse[num] =15 + level[num] * 1;
            HPMax[num] = 30 + level[num] * 2;
        }
        if (type[num] == 12)
        {
            //raton
            strengh[num] = 5 + level[num] * 1;
            vitesse[num] = 10 + level[num] * 1;
            HPMax[num] = 25 + level[num] * 2;
        }
        if (type[num] == 13)
        {
            //raton3
            strengh[num] = 10 + level[num] * 1;
            vitesse[num] = 15 + level[num] * 1;
            HPMax[num] = 35 + level[num] * 2;
        }
        if (type[num] == 14)
        {
            //raton4
            strengh[num] = 10 + level[num] * 1;
            vitesse[num] = 10 + level[num] * 1;
            HPMax[num] = 20 + level[num] * 2;
        }
        if (type[num] == 15)
        {
            //raton-tuant
            strengh[num] = 2 + level[num] * 1;
            vitesse[num] =10 + level[num] * 1;
            HPMax[num] = 10 + level[num] * 2;
        }
        if (type[num] == 16)
        {
            //Zombi
            strengh[num] = level[num] ;
            vitesse[num] = 5 + level[num];
            HPMax[num] = 5 + level[num] * 3;
        }
        if (type[num] == 17)
        {
            // Squelette
            strengh[num] = 3;
            vitesse[num] = 7 + level[num] ;
            HPMax[num] = 5 + level[num] * 2;
        }
        if (type[num] == 18)
        {
            //fantome
            strengh[num] = 2 + level[num] / 5;
            vitesse[num] = 10 + level[num];
            HPMax[num] = 10 + level[num] * 4;
        }
        if (type[num] == 19)
        {
            //giant
            strengh[num] = 3 + level[num] / 5;
            vitesse[num] = 10 + level[num] ;
            HPMax[num] = 10 + level[num] * 2;
        }
        if (type[num] == 20)
        {
            //ghoul
            strengh[num] = 7 + level[num] / 5;
            vitesse[num] = 5 + level[num];
            HPMax[num] = 40 + level[num] * 2;
        }
        if (type[num] == 21)
        {
            //ghost2
            strengh[num] = 1 + level[num] / 2;
            vitesse[num] = 10 ;
            HPMax[num] = 4 + level[num] * 4;
        }
        if (type[num] == 22)
        {
            // goblin
            strengh[num] = 1 + level[num] / 5;
            vitesse[num] = 5 + level[num];
            HPMax[num] = 10 + level[num] * 2;
        }
        if (type[num] == 23)
        {
            //Archive
            strengh[num] = 10 + level[num];
            vitesse[num] = 1;
            HPMax[num] = 50;
        }
        if (type[num] == 24)
        {
            //boss
            strengh[num] = 15 + level[num];
            vitesse[num] = 5;
            HPMax[num] = 250;
        }

        if (type[num] == 25)
        {
            // Zombiecul
            strengh[num] = 3;
            vitesse[num] = 7 + level[num];
            HPMax[num] = 5 + level[num] * 2;
        }



        // Every call refills life and restarts the wait counter at waitMax (40).
        HP[num] = HPMax[num];
        waitMax[num] = 40;
        wait[num] = waitMax[num];
        // Power is strength*10 + speed*3 + max life, with the strength sign flipped for the
        // negative-strength types 3 and 7. Example: type 0 level 2 gives 70+36+29 = 135, and type
        // 3 level 2 (strength -4) gives 40+36+29 = 105.
        if (type[num] != 3 && type[num]!=7)
        {
            power[num] = strengh[num] * 10 + vitesse[num] * 3 + HPMax[num];
        }
        else
        {
            power[num] = -strengh[num] * 10 + vitesse[num] * 3 + HPMax[num];
        }


    }

        /// <summary>
        /// Moves by dec times speed/5 pixels, so speed 12 with dec (1, 0) shifts x by 2. The
        /// blocking check uses a probe point pushed 16 pixels ahead when moving right, 8 when
        /// moving left or down, and not at all when moving up. Returns the new cell, or (-1, -1)
        /// when the probe cell is off the map or not free for this character, or when slots 0-3 are
        /// outside the screen margin.
        /// </summary>
        public Point move(int num, Point dec)
        {
            int val = vitesse[num] / 5;
            Point newPos = pos[num];
            newPos.X = newPos.X + dec.X * val;
            newPos.Y = newPos.Y + dec.Y * val;
            Point ellipsePos = newPos;
            if (dec.X > 0)
            {
                ellipsePos.X = ellipsePos.X + 16;
            }
            if (dec.X < 0)
            {
                ellipsePos.X = ellipsePos.X - 8;
            }
            if (dec.Y > 0)
            {
                ellipsePos.Y = ellipsePos.Y + 8;
            }
            Point casePos = new Point();
            casePos.X = ellipsePos.X / G.caseSize.X;
            casePos.Y = ellipsePos.Y / G.caseSize.Y;
            if (D.getMap().inBorder(casePos))
            {
                if (D.getMap().isFree(casePos,num))
                {

                // inScreen tests the position before the move, and the test applies only to slots
                // 0-3.
                if ( num>3 || inScreen(num))
                {
                    // The returned cell comes from newPos itself, not from the probe point.
                    casePos.X = newPos.X / G.caseSize.X;
                    casePos.Y = newPos.Y / G.caseSize.Y;
                    doMove(num, newPos, casePos);
                    return casePos;
                    }
                }
            }

            return new Point(-1, -1);
        }

        /// <summary>
        /// The window rectangle is shrunk by one cell on every side and the test is strict. Example
        /// with 32-pixel cells, start (0, 0) and end (640, 480): x must lie in 33..607 and y in
        /// 33..447.
        /// </summary>
        private bool inScreen(int num)
        {
          
            Point start = D.getWindowManager().getStart();
            start = new Point(start.X + G.caseSize.X, start.Y + G.caseSize.Y);
            Point end = D.getWindowManager().getEnd();
            end = new Point(end.X - G.caseSize.X, end.Y - G.caseSize.Y);

            if (start.X < pos[num].X && start.Y < pos[num].Y && end.X > pos[num].X && end.Y > pos[num].Y)
            {
                return true;
            }
            return false;
        }

        private void doMove(int num, Point pos2, Point casePos2)
        {
            // Snaps onto the objective when it lies within speed/2 pixels on both axes, so the
            // character lands exactly on it. Example: speed 12 gives tolerance 6, and pos2 (108,
            // 176) with objective (112, 176) ends at (112, 176).
            if (objectif[num].X <= pos2.X + vitesse[num]/2  && objectif[num].X >= pos2.X - vitesse[num]/2  && objectif[num].Y <= pos2.Y + vitesse[num]/2  && objectif[num].Y >= pos2.Y - vitesse[num]/2 )
                {
                    pos[num] = objectif[num];
                }
                else
                {
                    pos[num] = pos2;
                }
           
            casePos[num] = casePos2;
        }

        /// <summary>
        /// Returns the append position, not the number of living characters; deleted slots below it
        /// still count.
        /// </summary>
        internal int getNb()
        {
            return persoNb;
        }

        internal int getCamp(int persoNum)
        {
            return camp[persoNum];
        }

        /// <summary>
        /// On a random map, removing a slot above 3 adds its power to D.score, and deleting any
        /// camp 0 or 1 character clears D.friend. Slots above 3 also lose type, camp and strength,
        /// while slots 0-3 keep them for reuse. persoNb is not lowered, so freed slots above 3 come
        /// back only through resetMap.
        /// </summary>
        internal void delete(int num)
        {
            if (D.randomMap && num>3)
            {
                D.score += power[num];
            }
            if (camp[num] == 1 || camp[num] ==0)
            {
               
                D.friend = false;
            }
                alive[num] = false;
            for (int i=0; i<8; i++)
            {
                degats[num,i].Y = -1;
            }
            pos[num]=Point.Zero;
            HP[num] = -1;
            if (num>3)
            {
                strengh[num]=-1;
                type[num]=-1;
                camp[num]=-1;
            }
        }

        internal int getLife(int persoNum)
        {
            return HP[persoNum];
        }

        internal void setLife(int persoNum, int life)
        {
            HP[persoNum] = life;
        }

        internal int getMaxLife(int persoNum)
        {
            return HPMax[persoNum];
        }

        internal int getType(int persoNum)
        {
            return type[persoNum];
        }

        /// <summary>
        /// Skipped entirely while G.inMenu is set. A character with HP at 0 or below is marked dead
        /// and handed to D.deletePerso, and the rest of this iteration still runs for it.
        /// </summary>
        internal void update()
        {
            for (int i=0; i<persoNb; i++)
            {
                if (alive[i] && !G.inMenu)
                {
                    // A negative wait stays frozen; otherwise it counts up each tick until setWait
                    // resets it.
                    if (wait[i] >= 0) wait[i]++;
                    if (HP[i] <= 0)
                    {
                        alive[i] = false;
                        D.deletePerso(i);
                    }
                    if (HP[i] > HPMax[i])
                    {
                        HP[i] = HPMax[i];
                    }
                    // Melee characters strike once per cycle, on the tick where wait reaches
                    // exactly 20.
                    if (wait[i] == 20 && !distAttack[i])
                    {
                        attack(i);
                    }
                    if (ennemyFound[i] > 0)
                    {
                        // Starting from 1, a timer needs about 63 updates to reach zero or below.
                        ennemyFound[i] -= 0.016f;
                    }
                    if (ennemyLost[i] > 0)
                    {
                        ennemyLost[i] -= 0.016f;
                    }
                    for (int j=0;j<8;j++)
                    {
                        if (degats[i,j].Y >=0)
                        {
                            degats[i, j].Y--;
                        }
                    }
                }
            }
        }

              

        /// <summary>
        /// Types 2 and 6 first lay a trap on their own cell: 3 for type 2 and 4 for type 6, each
        /// lowered by 2 for camp 2, giving values 1 to 4 that MapDraw tints. The target is the
        /// neighbour cell in the facing direction, and getVoisin signals that there is none with X
        /// = -1.
        /// </summary>
        internal void attack(int num)
        {
            Point here = getCasePos(num);
            int type = D.getPerso().getType(num);
            if (type == 2 || type ==6)
            {
                int trap = 3;
                if (type == 6) trap++;
                if (camp[num] == 2) trap -= 2;
                D.getMap().setTrap(here, trap); 
            }
            int dir = getDirection(num);

            Point cible = D.getMap().getVoisin(here, dir);
            

            if (cible.X != -1)
            {
                if (D.getMap().getPerso(cible) != -1)
                {
                    int persoNum = D.getMap().getPerso(cible);
                    int campNum = D.getPerso().getCamp(persoNum);
                    // Types 3 and 7 reach only their own side (camps 0 and 1 together, or camp 2),
                    // and their negative strength heals the target.
                    if (type == 3 || type ==7)
                    {
                        if (camp[num] == 0 || camp[num]==1)
                        {
                            if (campNum == 0 || campNum==1)
                            {
                                D.getPerso().attacked(persoNum, strengh[num]);
                            }
                        }
                        if (camp[num] == 2)
                        {
                            if (campNum == 2)
                            {
                                D.getPerso().attacked(persoNum, strengh[num]);
                            }
                        }
                    }
                    else

                    if (type!=2 && type!=6 )
                    {


                        // All other types except 2 and 6 hit only the opposing side, camps 0 or 1
                        // against camp 2 and back. Types 2 and 6 deal no direct damage, only their
                        // trap.
                        if (camp[num] == 0 || camp[num] == 1)
                        {
                            if (campNum == 2)
                            {
                                D.getPerso().attacked(persoNum, strengh[num]);
                            }
                        }
                        if (campNum == 0 || campNum==1)
                        {
                            if (camp[num] == 2)
                            {
                                D.getPerso().attacked(persoNum, strengh[num]);
                            }
                        }
                    }
                }
            }

        }

        internal Point getObjectif(int num)
        {
            return objectif[num];
        }

        /// <summary>
        /// Converts a cell to that cell's pixel centre, matching pos so doMove can compare them; an
        /// X of -1 clears the objective to (-1, -1).
        /// </summary>
        internal void setObjectif(int num, Point obj)
        {
            if (obj.X != -1)
            {
                objectif[num].X = obj.X * G.caseSize.X + G.caseSize.X / 2;
                objectif[num].Y = obj.Y * G.caseSize.Y + G.caseSize.Y / 2;
            }
            else
            {
                objectif[num].X = -1;
                objectif[num].Y = -1;
            }
        }

        internal void resetObjectif(int num)
        {
            objectif[num] = new Point(-1, -1);
        }

        internal bool isAlive(int num)
        {
            return alive[num];
        }

        internal int getDirection(int num)
        {
            return dir[num];
        }

        /// <summary>
        /// Horizontal movement wins over vertical: left gives 1, right 2, up 3, down 0. A zero dec
        /// leaves the direction unchanged.
        /// </summary>
        internal void setDirection(int num, Point dec)
        {
            if (dec.X < 0)
            {
                dir[num] = 1;
            }
            else if (dec.X > 0) dir[num] = 2;
            else if (dec.Y < 0) dir[num] = 3;
            else if (dec.Y > 0) dir[num] = 0;
        }

        internal void setDirection(int num, int dec)
        {
            dir[num] = dec;

        }

        internal int getVitesse(int num)
        {
            return vitesse[num];
        }

        /// <summary>
        /// XP grows by the defender's strength/10 using integer division, and levelling needs XP
        /// equal to the attacker's current strength, up to level 9. Only one level is gained per
        /// call, with strength growing by a tenth. Example: an attacker with strength 10 and XP 8
        /// against a strength-25 defender reaches XP 10, so XP drops to 0, the level rises and
        /// strength becomes 11.
        /// </summary>
        internal void addXP(int ANum, int DNum)
        {
            XP[ANum] += strengh[DNum]/10;
            int xpNeeded=strengh[ANum];
            if (XP[ANum] >= xpNeeded && level[ANum]<9)
            {
                XP[ANum] -= xpNeeded;
                level[ANum]++;
                strengh[ANum] += strengh[ANum] / 10;
            }
        }

        internal int getXP(int num)
        {
            return XP[num];
        }

        internal int getStrengh(int num)
        {
            return strengh[num];
        }

        internal int getLevel(int num)
        {
            return level[num];
        }

        internal void setCamp(int num, int val)
        {
            camp[num] = val;
        }

        /// <summary>
        /// Frees every slot from 4 up and moves the append position back; slots 0-3 are left as
        /// they are.
        /// </summary>
        internal void resetMap()
        {
            for (int i = 4; i < persoNb; i++)
            {
                alive[i] = false;
            }
            persoNb = 4;
        }

        /// <summary>
        /// Same cell-to-pixel-centre conversion as addPerso.
        /// </summary>
        internal void setPos(int num, Point pos)
        {
            casePos[num].X = pos.X;
            casePos[num].Y = pos.Y;
            this.pos[num].X = pos.X * G.caseSize.X + G.caseSize.X / 2;
            this.pos[num].Y = pos.Y * G.caseSize.Y + G.caseSize.Y / 2;
        }

        internal int getWait(int num)
        {
            return wait[num];
        }

        /// <summary>
        /// Restarts the wait counter and plays a sound picked by type: 2 for types 2 and 6, 3 for
        /// types 3 and 7, 0 for types 0 and 4, 1 for the rest.
        /// </summary>
        internal void setWait(int num)
        {
            wait[num] = 0;
            if (type[num] == 2 || type[num] ==6)
            {
                D.getSoundManager().playSound(2);
            }
            
            else if (type[num]==3 || type[num]==7)
            {
                D.getSoundManager().playSound(3);

            }
            else  if (type[num] == 0 || type[num] == 4 )
            {
               
                D.getSoundManager().playSound(0);
                }
            else
            {
                
                D.getSoundManager().playSound(1);
                }
            
        }

        /// <summary>
        /// With G.godMode on, only camp 2 characters lose life. A negative amount raises HP and is
        /// still recorded as a popup.
        /// </summary>
        internal void attacked(int num, int degat)
        {
            if (G.godMode == false || camp[num]==2 )
            {
                HP[num] -= degat;
                addDegats(num, degat);
            }
        }

        /// <summary>
        /// Uses the first popup entry whose timer is 0 or below, and overwrites entry 0 when all
        /// eight are active. Each new entry lasts 30 update ticks.
        /// </summary>
        private void addDegats(int num, int val)
        {
            bool placed = false;
            for(int i=0; i<8; i++)
            {
                if (placed == false && degats[num, i].Y<=0)
                {
                    degats[num, i].X = val;
                    degats[num, i].Y = 30;
                    placed = true;
                }
            }
            if (!placed)
            {
                degats[num, 0].X = val;
                degats[num, 0].Y = 30;
                placed = true;
            }
        }

        internal Point getDegats(int num ,int i)
        {
            return degats[num, i];
        }

        /// <summary>
        /// When num is the hero at D.actualHero[D.firstHero], every other slot among 0-3 sharing
        /// its non-zero map number moves too, and then D is given the new map. The recursive call
        /// takes the plain branch because i differs from the current hero. Any other slot just
        /// stores the value.
        /// </summary>
        internal void setMapNum(int num, int map)
        {
            if (num == D.actualHero[D.firstHero])
            {
                for (int i=0; i<4; i++)
                {
                    if (num!=i && mapNum[num]!=0 && mapNum[num]==mapNum[i])
                    {
                        setMapNum(i, map);
                    }
                }
                mapNum[num] = map;
                D.setMapNum(map);
            } 
            else
            {
                mapNum[num] = map;
            }
        }

        /// <summary>
        /// Stores the map number without moving other slots or telling D; loadData uses it to
        /// restore each slot.
        /// </summary>
        internal  void setMapNumSimple(int num, int map)
        {
            mapNum[num] = map;
        }
        internal int getMapNum(int num)
        {
            return mapNum[num];
        }

        /// <summary>
        /// Returns waitMax minus speed, e.g. 40 - 12 = 28.
        /// </summary>
        internal int getWaitMax(int num)
        {
            return waitMax[num]-vitesse[num];
        }

        internal bool getDistAttack(int num)
        {
            return distAttack[num];
        }

        internal void restoreLife(int num)
        {
            HP[num] = HPMax[num];
        }

        internal void setWait(int num, int val)
        {
            wait[num] = val;
        }

        /// <summary>
        /// Heals every living slot by 1, capped at max life. Unlike update, it scans all max slots
        /// and ignores G.inMenu.
        /// </summary>
        internal void updateLow()
        {
            for (int i=0; i<max; i++)
            {
                if (alive[i])
                {
                    HP[i] += 1;
                    if (HP[i] > HPMax[i])
                    {
                        HP[i] = HPMax[i];
                    }
                }  
            }
        }

        internal void setAlive(int num)
        {
            alive[num] = true;
        }

        public void setType(int num, int val)
        {
            type[num] = val;
        }

        internal bool getFollow(int num)
        {
            return follow[num];
        }

        internal void setFollow(int num, bool val)
        {
            follow[num] = val;
        }

        /// <summary>
        /// Starts the found timer and cancels the lost one, and setEnnemyLost does the reverse, so
        /// at most one of the two is positive.
        /// </summary>
        internal void setEnnemyFound(int num)
        {
           
            ennemyFound[num] = 1;
            ennemyLost[num] = -1;
            
        }

        internal float getEnnemyFound(int num)
        {
            return ennemyFound[num];
        }

        internal void setEnnemyLost(int num)
        {

            ennemyLost[num] = 1;
            ennemyFound[num] = -1;


            }

        internal float getEnnemyLost(int num)
        {
            return ennemyLost[num];
        }

        internal int getPower(int num)
        {
            return power[num];
        }
    }
}
