/*
 * Drives the computer-controlled characters from index 4 upward, one decision per launch call.
 * When no path covers a character's tile, searchObjectif picks goal tiles by priority, marks them
 * 0 in that character's grid and seeds a shared work list. setPath then spreads step counts
 * outward from the goals, always expanding the pending entry nearest the character, until it
 * reaches the character's tile or passes 100 steps. nextObjectif makes the lowest neighbour the
 * objective, moveToObjectif steps toward it, and on a 0 tile doAction picks an action by class.
 * The list is shared, so one search must finish before the next starts.
 */
using System;
using Microsoft.Xna.Framework;
namespace Diplomatie
{
    class IA
    {
        Game1 G;
        Data D;
        //pour chaque personnage (>3) on donne le tableau des distances pour l'atteindre
        //si le tableau est vide (-1) on ne peut pas l'atteindre
        int[,,] path;
        //contient la liste des cases que l'on doit verifier:
        int[] distList;//la distance entre la case l'IA et la case a verifier
        /// <summary>
        /// Tile of each pending entry, parallel to distList and valList; a slot holding (-1,-1) is
        /// free.
        /// </summary>
        Point[] posList;
        int[] valList;//valeur actuelle de case: sert pour trouver la valeur des cases autour
        /// <summary>
        /// One past the highest slot in use; freed slots below it are reused by addList.
        /// </summary>
        int listSize;

        //comportement
        int PNJMax = 100;
        public IA(Game1 G, Data D)
        {
            this.G = G;
            this.D = D;
            // One distance grid per character index, so character numbers must stay below PNJMax
            // (100), and each grid has the map size known at construction.
            path = new int[PNJMax, G.mapSize.X, G.mapSize.Y];
            for (int i = 0; i < PNJMax; i++)
            {
                setPathNull(i);
            }
            // The work list holds at most 500 pending tiles during a search.
            distList = new int[500];
            posList = new Point[500];
            valList = new int[500];
        }
        public void launch()
        {
            int number = D.getPerso().getNb();
            // Indices 0 to 3 are never driven here; dead characters, those with camp -1 and those
            // D reports as already played are skipped too.
            for (int a = 4; a < number; a++)
            {
                if (D.getPerso().isAlive(a) && D.getPerso().getCamp(a) != -1 && !D.played(a))
                {
                    launch(a);
                }
            }
        }
        public void launch(int i)
        {
            Point actualpos = D.getPerso().getCasePos(i);
            Point actualobj = D.getPerso().getObjectif(i);
            int type = D.getPerso().getType(i);
            // Type 23 never follows a path; it only tries its action in place.
            if (type != 23)
            {
                // A value of -1 under the character means no path covers its tile, so a new goal
                // and path are built and the first step is chosen at once.
                if (path[i, actualpos.X, actualpos.Y] == -1)
                {
                    searchObjectif(i);
                    nextObjectif(i);
                }
                else
                {
                    // An objective means a step is already under way, and it takes precedence over
                    // acting.
                    if (actualobj.X != -1)
                    {
                        gotoObjectif(i);
                    }
                    else
                    {
                        // A count of 0 means the character stands on a goal tile.
                        if (path[i, actualpos.X, actualpos.Y] == 0)
                        {
                            doAction(i);
                        }
                        else//on arrete de suivre le path dans le cas où il a déja été établi mais que
                            //le perso a diverger de sa route:grace a la physique de bumping par exemple
                        {
                            setPathNull(i);
                            D.getPerso().resetObjectif(i);
                        }
                    }
                }
            }
            else
            {
                doAction(i);
            }
        }
        //*******************Public for reset****************
        public void reset(){
            int number = D.getPerso().getNb();
            for (int i = 0; i < number; i++)
            {
                setPathNull(i);
                D.getPerso().resetObjectif(i);
            }
            // All 500 slots are cleared, not only those below listSize, so no stale entry
            // survives.
            for (int i = 0; i < 500; i++)
            {
                deleteFromList(i);
            }
            listSize = 0;
        }
        public void reset(int num)
        {
            setPathNull(num);
            D.getPerso().resetObjectif(num);
        }
        /// <summary>
        /// Clears the whole grid of one character; unlike resetPath, it leaves the work list alone.
        /// </summary>
        void setPathNull(int num)
        {
            for (int a = 0; a < G.mapSize.X; a++)
            {
                for (int b = 0; b < G.mapSize.Y; b++)
                {
                    path[num, a, b] = -1;
                }
            }
        }

        //****************Private in the initialisation*****************
        public void resetPath(int num)
        {
            // Emptying the list here means a search must start after this call; only tiles inside
            // the map are set back to -1.
            listSize = 0;
            Point start = new Point(0, 0);
            Point end = new Point(G.mapSize.X, G.mapSize.Y);
            for (int a = start.X; a < end.X; a++)
            {
                for (int b = start.Y; b < end.Y; b++)
                {
                    if (D.getMap().inBorder(new Point(a, b)))
                    {
                        path[num, a, b] = -1;
                        
                    }
                }
            }
        }
        /// <summary>
        /// Returns the larger of the absolute X and Y differences; for (3,7) and (5,2) that is
        /// max(2,5) = 5.
        /// </summary>
        int getDifferance(Point pos, Point cible)
        {
            Point differance = new Point();
            differance.X = pos.X - cible.X;
            differance.Y = pos.Y - cible.Y;

            if (differance.X < 0) differance.X = -differance.X;
            if (differance.Y < 0) differance.Y = -differance.Y;

            if (differance.X > differance.Y)
            {
                return differance.X;
            }
            else
            {
                return differance.Y;
            }
        }
        void searchObjectif(int i)
        {
            bool objTrouve = false;
            // Order matters: the grid and the list are cleared before goals are marked, and
            // setPath runs only when at least one goal was found.
            resetPath(i);
            listSize = 0;
            objTrouve = setObjectif(i);
            if (objTrouve)
            {
                Point actualpos = D.getPerso().getCasePos(i);
                setPath(i, actualpos);
            }
        }
        bool setObjectif(int perso)
        {
            Random r = D.getRandom();
            bool ok = false;
            int camp = D.getPerso().getCamp(perso);
            // Goals are tried in a fixed priority: following the hero for camps 0 and 1, then trap
            // tiles, then an attack, heal or theft goal, then, with a chance of 1 in 25, a random
            // step. Each stage runs only if the earlier ones found nothing.
            if (!ok)
            {
                if (camp == 1 || camp == 0)
                {
                    D.setFriend(true);
                    ok = setObjectifFollow(perso);
                }
            }
            if (!ok)
            {
                ok = setDisarmTrap(perso);
            }
            if (!ok)
            {
                ok = setObjectifAttack(perso);
                // After an attack goal is found, setEnnemyFound is called only while the
                // enemy-found value is -1.
                if (ok && D.getPerso().getEnnemyFound(perso) == -1)
                {
                    D.getPerso().setEnnemyFound(perso);
                }
            }
            if (!ok && r.Next(25) == 0)
            {
                ok = setNoObjectif(perso);
            }
            return ok;
        }
        bool setDisarmTrap(int perso)
        {
            bool ok = false;
            int type = D.getPerso().getType(perso);
            Point pos = D.getPerso().getCasePos(perso);
            // Scans a 15 by 15 square centred on the character, 7 tiles each way inclusive, 225
            // tiles in all, skipping those outside the map.
            Point start = new Point(pos.X - 7, pos.Y - 7);
            Point end = new Point(pos.X + 7, pos.Y + 7);
            for (int i = start.X; i <= end.X; i++)
            {
                for (int j = start.Y; j <= end.Y; j++)
                {
                    Point p = new Point(i, j);
                    if (D.getMap().inBorder(p))
                    {
                        if (type == 2 || type == 6)//voleur
                        {
                            // The ternary keeps ok true once any tile succeeds, while the loop
                            // still marks every qualifying tile as a goal.
                            ok = (setObjectifTrap(perso, p)) ? true : ok;
                        }
                    }
                }
            }
            return ok;
        }
        bool setObjectifAttack(int perso)
        {
            bool ok = false;
            int type = D.getPerso().getType(perso);
            Point pos = D.getPerso().getCasePos(perso);
            Point start = new Point(pos.X - 7, pos.Y - 7);
            Point end = new Point(pos.X + 7, pos.Y + 7);
            for (int i = start.X; i <= end.X; i++)
            {
                for (int j = start.Y; j <= end.Y; j++)
                {
                    Point p = new Point(i, j);
                    // Type 16 never gets attack goals. The branch order decides the role: types 2
                    // and 6 first, then ranged attackers, then types 3 and 7, then everyone else.
                    if (D.getMap().inBorder(p) && type != 16)
                    {
                        if (type == 2 || type == 6)//voleur
                        {
                            ok = (setObjectifVoleur(perso, p)) ? true : ok;
                        }
                        else if (D.getPerso().getDistAttack(perso))//archer
                        {
                            ok = (setObjectifArcher(perso, p)) ? true : ok;
                        }
                        else if (type == 3 || type == 7)//healer
                        {
                            ok = (setObjectifHealer(perso, p)) ? true : ok;
                        }
                        else//retour guerrier
                        {
                            ok = (setObjectifGuerrier(perso, p)) ? true : ok;
                        }
                    }
                }
            }
            return ok;
        }
        bool setObjectifArcher(int perso, Point pos)
        {
            bool ok = false;
            int campPerso = D.getPerso().getCamp(perso);
            int numPerso = D.getMap().getPerso(pos);
            if (numPerso != -1)
            {
                int campEnnemy = D.getPerso().getCamp(numPerso);
                if (((campPerso == 0 || campPerso == 1) && campEnnemy == 2) || ((campEnnemy == 0 || campEnnemy == 1) && campPerso == 2))
                {
                    // Goals are tiles on straight lines from the target in all four directions, so
                    // the shooter ends up lined up with it.
                    ok = (checkVoisin(perso, pos, 0)) ? true : ok;
                    ok = (checkVoisin(perso, pos, 1)) ? true : ok;
                    ok = (checkVoisin(perso, pos, 2)) ? true : ok;
                    ok = (checkVoisin(perso, pos, 3)) ? true : ok;
                }
            }
            return ok;
        }
        bool checkVoisin(int perso, Point pos, int dir)
        {
            int range = 0;
            bool ok = false;
            Point p = D.getMap().getVoisin(pos, dir);
            // Walks at most 5 tiles out from the target and stops at the map edge (X of -1) or at
            // the first blocked tile; this matches the range that fire scans from the shooter.
            while (p.X != -1 && !D.getMap().isBlocked(p) && range < 5)//pour chaque case du dir
            {
                if (D.getMap().isFree(p, perso))//case valable
                {
                    Point actualpos = D.getPerso().getCasePos(perso);
                    // Every free tile on the line becomes a goal, not just the first, so the path
                    // leads to whichever one is nearest.
                    path[perso, p.X, p.Y] = 0;
                    addList(actualpos, p, 0);
                    ok = true;
                }
                p = D.getMap().getVoisin(p, dir);
                range++;
            }
            return ok;
        }
        bool setObjectifFollow(int perso)
        {
            Point pos = D.getPerso().getCasePos(perso);
            Point hero = D.getPerso().getCasePos(D.actualHero[D.firstHero]);
            int dist = getDistance(pos, hero);
            // Only a character more than 5 tiles away by Manhattan distance gets a goal; closer
            // ones fall through to the next priority.
            if (dist > 5)
            {
                int dir = D.getPerso().getDirection(D.actualHero[D.firstHero]);
                // 3 - dir swaps 0 with 3 and 1 with 2, which in the numbering moveBulet uses is
                // the opposite direction, so the goal is the tile behind the hero's facing.
                dir = 3 - dir;
                Point p = D.getMap().getVoisin(hero, dir);
                if (p.X != -1)
                {
                    // Only characters above index 3 get the follow flag, and only when it is not
                    // already set.
                    if (perso > 3)
                    {
                        if (!D.getPerso().getFollow(perso))
                        {
                            D.getPerso().setFollow(perso, true);
                        }
                    }
                    path[perso, p.X, p.Y] = 0;
                    addList(pos, p, 0);
                    return true;
                }
            }
            return false;
        }
        bool setObjectifGuerrier(int perso, Point pos)
        {
            int campP = D.getPerso().getCamp(perso);
            int numT = D.getMap().getPerso(pos);
            if (numT != -1)
            {
                int campT = D.getPerso().getCamp(numT);
                if (((campP == 0 || campP == 1) && campT == 2) || ((campT == 0 || campT == 1) && campP == 2))
                {
                    // Goals are the tiles beside the target, so the character ends up adjacent,
                    // where attack looks for targets.
                    setVoisinCible(perso, pos);
                    return true;
                }
            }
            return false;
        }
        bool setObjectifHealer(int perso, Point pos)
        {
            int campP = D.getPerso().getCamp(perso);
            int numT = D.getMap().getPerso(pos);
            if (numT != -1)
            {
                int campT = D.getPerso().getCamp(numT);
                int life = D.getPerso().getLife(numT);
                int maxLife = D.getPerso().getMaxLife(numT);
                // Healers pick characters on their own side, never themselves, and only when their
                // life is below its maximum.
                if (((campP == 0 || campP == 1) && (campT == 0 || campT == 1)) || (campP == 2 && campT == 2))
                {
                    if (perso != numT)
                    {
                        if (life < maxLife)
                        {
                            setVoisinCible(perso, pos);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        bool setObjectifTrap(int perso, Point pos)
        {
            bool ok = false;
            int camp = D.getPerso().getCamp(perso);
            int type = D.getPerso().getType(perso);
            int trap = D.getMap().getTrap(pos);

            if (camp == 0 || camp == 1)
            {
                if (trap == 1 || trap == 2)
                {
                    // Camps 0 and 1 go for traps 1 and 2, camp 2 for traps 3 and 4; type 2 takes
                    // only the first of its pair (1 or 3), while type 6 takes both.
                    if (type == 2 && trap == 1) ok = true;
                    if (type == 6) ok = true;
                }
            }
            if (camp == 2)
            {
                if (trap == 3 || trap == 4)
                {
                    if (type == 2 && trap == 3) ok = true;
                    if (type == 6) ok = true;
                }
            }

            if (ok)
            {
                Point pos2 = D.getPerso().getCasePos(perso);
                path[perso, pos.X, pos.Y] = 0;
                addList(pos2, pos, 0);
            }
            return ok;
        }
        bool setObjectifVoleur(int perso, Point pos)
        {
            int camp = D.getPerso().getCamp(perso);
            bool pasDeVoisin = true;
            // A fresh draw is made for each tile scanned, so each tile has a 1 in 10 chance of
            // being considered.
            int hazard = D.getRandom().Next(10);
            if (hazard == 0)//un voleur ne vole pas tout le temps
            {
                for (int a = 0; a < 4; a++)//on teste les voisins de la case
                {
                    Point voisin = D.getMap().getVoisin(pos, a);
                    if (voisin.X != -1)
                    {
                        int numVoisin = D.getMap().getPerso(voisin);
                        if (numVoisin != -1)
                        {
                            int campVoisin = D.getPerso().getCamp(numVoisin);
                            if (((camp == 0 || camp == 1) && campVoisin == 2) || ((campVoisin == 0 || campVoisin == 1) && camp == 2))
                            {
                                pasDeVoisin = false;
                            }
                        }
                    }
                }
                // A tile next to any opposing character is rejected; only a free tile with no trap
                // and no enemy beside it becomes a goal.
                if (pasDeVoisin)
                {
                    if (D.getMap().isFree(pos, perso) && D.getMap().getTrap(pos) == 0)
                    {
                        Point pos2 = D.getPerso().getCasePos(perso);
                        path[perso, pos.X, pos.Y] = 0;
                        addList(pos2, pos, 0);
                        return true;
                    }
                }
            }
            return false;
        }
        void setVoisinCible(int perso, Point pos)
        {
            Point pos2 = D.getPerso().getCasePos(perso);
            for (int a = 0; a < 4; a++)
            {
                Point p = D.getMap().getVoisin(pos, a);
                if (D.getMap().inBorder(p))
                {
                    // A tile already held by this character is accepted by the second test.
                    if (D.getMap().isFree(p) || D.getMap().getPerso(p) == perso)
                    {
                        path[perso, p.X, p.Y] = 0;
                        addList(pos2, p, 0);
                    }
                }
            }
        }
        bool setNoObjectif(int perso)
        {
            Point pos = D.getPerso().getCasePos(perso);
            // Picks one of the four neighbours at random; if it is not free, nothing is set and
            // the call reports failure.
            int a = D.getRandom().Next(4);
            Point aim = D.getMap().getVoisin(pos, a);
            if (D.getMap().isFree(aim))
            {
                setFinalObjectif(perso, aim);
                return true;
            }
            return false;
        }
        void setFinalObjectif(int perso, Point finalPos)
        {
            Point pos = D.getPerso().getCasePos(perso);
            path[perso, finalPos.X, finalPos.Y] = 0;
            addList(pos, finalPos, 0);
        }
        void gotoObjectif(int num)
        {
            Point obj = D.getPerso().getObjectif(num);
            // The objective and the position are compared in the units getPos uses; dividing the
            // objective by the tile size gives its tile.
            Point pos = D.getPerso().getPos(num);
            Point objCase = new Point(obj.X, obj.Y);
            objCase.X /= G.caseSize.X;
            objCase.Y /= G.caseSize.Y;
            // If the objective tile is no longer free for this character, both the objective and
            // the path are dropped, so the next launch searches again.
            if (D.getMap().isFree(objCase,num))
            {
                if (obj != pos)
                {
                    moveToObjectif(num);
                }
                else if (obj == pos)
                {
                    // On arrival there is a 1 in 4 chance of dropping the path and planning again;
                    // otherwise the next step along the same path is chosen.
                    int n = D.getRandom().Next(4);
                    if (n == 0)
                    {
                        D.getPerso().resetObjectif(num);
                        resetPath(num);
                    }
                    else
                    {
                        nextObjectif(num);
                    }
                }
            }
            else
            {
                D.getPerso().resetObjectif(num);
                resetPath(num);
            }

        }
        void moveToObjectif(int num)
        {
            Point pos = D.getPerso().getPos(num);
            Point obj = D.getPerso().getObjectif(num);
            Point objCase = new Point();
            objCase.X = obj.X / G.caseSize.X;
            objCase.Y = obj.Y / G.caseSize.Y;
            int numArr = D.getMap().getPerso(objCase);
            // The move is made only when the objective tile is free or already held by this
            // character; otherwise nothing happens and the next launch tries again.
            if (D.getMap().isFree(objCase) || num == numArr)
            {
                Point shortWay = getShortestWay(obj, pos);
                D.getPerso().setDirection(num, shortWay);
                D.movePerso(num, shortWay);
            }
        }
        void nextObjectif(int num)
        {
            Point pos = D.getPerso().getCasePos(num);
            int dir = 0;
            // Starts from the count of the current tile and takes a neighbour only if its count is
            // strictly lower, keeping the first such direction on ties.
            int newVal = path[num, pos.X, pos.Y];
            for (int a = 0; a < 4; a++)
            {
                Point p = D.getMap().getVoisin(pos, a);
                if (D.getMap().inBorder(p) && path[num, p.X, p.Y] != -1)
                {
                    if (path[num, p.X, p.Y] < newVal)
                    {
                        newVal = path[num, p.X, p.Y];
                        dir = a;
                    }
                }
            }
            // If no neighbour is lower, the character is at a local minimum, so the objective is
            // cleared instead of set.
            if (newVal != path[num, pos.X, pos.Y])
            {
                Point objectif = D.getMap().getVoisin(pos, dir);
                D.getPerso().setObjectif(num, objectif);
            }
            else
            {
                D.getPerso().resetObjectif(num);
            }
        }
        /// <summary>
        /// Reduces the offset to its sign on each axis; obj (64,32) from pos (60,40) gives (1,-1),
        /// so the step is diagonal when both axes differ.
        /// </summary>
        Point getShortestWay(Point obj, Point pos)
        {
            Point way = new Point();
            way.X = obj.X - pos.X;
            way.Y = obj.Y - pos.Y;

            if (way.X < 0)
            {
                way.X = -1;
            }
            if (way.Y < 0)
            {
                way.Y = -1;
            }
            if (way.X > 0)
            {
                way.X = 1;
            }
            if (way.Y > 0)
            {
                way.Y = 1;
            }


            return way;
        }
        void setPath(int num, Point pos)
        {
            Point point;
            Point p = new Point(-1,-1);
            //on met dans la liste les points autour de la vraie cible: 
            //sert de déclencheur pour la suite des opéeations
            int actualpos;

            actualpos = searchList();
            int tmp;
            int count = 0;
            // Stops once the character's own tile gets a count, when the list runs empty, or after
            // 100 steps. count rises for each tile processed and for each neighbour updated, so on
            // a large map the search can end before it reaches the character.
            while (path[num, pos.X, pos.Y] == -1 && actualpos != -1 && count < 100)
            {
                tmp = valList[actualpos];
                point = posList[actualpos];
                if (D.getMap().inBorder(point))
                {
                    //on teste pour chaque cases autour de la case actuelle
                    for (int a = 0; a < 4; a++)
                    {
                        p = D.getMap().getVoisin(point, a);
                        if (D.getMap().inBorder(p) && D.getMap().isFree(p, num))
                        {
                            // A neighbour is written when it is unset or when this route is
                            // shorter, with the processed tile's count plus 1. Example: goal (5,5)
                            // is 0, (5,6) gets 1, (5,7) gets 2, and a character at (5,7) later
                            // steps to (5,6).
                            if (path[num, p.X, p.Y] == -1 || path[num, p.X, p.Y] > tmp + 1)//on change seulement si le chemin
                            {
                                //est plus court que le cemin actuel
                                path[num, p.X, p.Y] = tmp + 1;
                                // The new entry's distance is measured to the character's tile, so
                                // searchList expands toward the character first.
                                addList(pos, p, tmp + 1);
                                count++;
                            }
                        }
                    }
                }
                deleteFromList(actualpos);
                actualpos = searchList();
                count++;
            }
            // A value of 1 with the search finished in under 100 steps calls setEnnemyFound; a
            // value of 1 or below 0 with 100 or more steps calls setEnnemyLost.
            if (D.getPerso().getEnnemyFound(num) == 1 && count<100)
            {
                D.getPerso().setEnnemyFound(num);
            }
            if (D.getPerso().getEnnemyFound(num) == 1 || D.getPerso().getEnnemyFound(num) < 0)
            {
                if(count >=100){
                    D.getPerso().setEnnemyLost(num);
                    }
            }
        }
        void deleteFromList(int position)
        {
            posList[position] = new Point(-1, -1);
            valList[position] = -1;
            distList[position] = -1;
            // Only freeing the last slot shrinks listSize; a freed slot lower down stays as a hole
            // that addList can refill.
            if (position == listSize - 1)
            {
                listSize--;
            }
        }
        void addList(Point pos, Point cible, int val)
        {
            //recupere la distance
            int dist = getDistance(pos, cible);
            addList(dist, cible, val);
        }
        void addPathList(Point cible, int val)
        {
            // A distance of 0 puts this entry first in line for searchList.
            addList(0, cible, val);
        }
        void addList(int dist, Point pos, int val)
        {
            //verifier si point n'est pas deja dans la liste
            bool ok = true;
            int i;
            // A tile already pending is not added again, and it keeps its old value.
            for (i = 0; i < listSize; i++)
            {
                if (posList[i].X == pos.X && posList[i].Y == pos.Y)
                {
                    ok = false;
                }
            }
            if (ok)//si le point n'est pas dans la liste
            {//on cherche un emplacement dans la liste pour le point
                i = listSize;
                // Reuses the last freed slot (distance -1) below listSize, or appends when none is
                // free.
                for (int j = 0; j < listSize; j++)
                {
                    if (distList[j] == -1)
                    {
                        i = j;
                    }
                }

                distList[i] = dist;
                posList[i] = pos;
                valList[i] = val;
                if (i == listSize)
                {
                    listSize++;
                }
            }
        }
        /// <summary>
        /// Manhattan distance: (3,7) and (5,2) give 2 + 5 = 7. It is used both for the follow range
        /// and to rank list entries.
        /// </summary>
        int getDistance(Point pos, Point cible)
        {
            Point distance = new Point();
            distance.X = pos.X - cible.X;
            distance.Y = pos.Y - cible.Y;

            if (distance.X < 0)
            {
                distance.X = -distance.X;
            }
            if (distance.Y < 0)
            {
                distance.Y = -distance.Y;
            }
            return distance.X + distance.Y;
        }
        int searchList()
        {
            // 1000 marks not found; ties keep the earliest slot, and entries with a distance of
            // 1000 or more are never chosen.
            int dist = 1000;
            int p = 1000;
            for (int a = 0; a < listSize; a++)
            {
                if (distList[a] != -1)//on regarde seulement si l element est utilise
                {
                    if (distList[a] < dist)//trouver le plus petit
                    {
                        dist = distList[a];
                        p = a;
                    }
                }
            }
            if (p != 1000)
            {
                return p;
            }
            return -1;
        }
        void doAction(int num)
        {
            int m = D.getPerso().getWaitMax(num);
            int w = D.getPerso().getWait(num);
            // Nothing happens until the wait counter reaches its maximum.
            if (w >= m)
            {
                bool did = false;
                bool dist = D.getPerso().getDistAttack(num);
                // Ranged attackers always fire; the others choose by type, in the same order as
                // setObjectifAttack.
                if (!dist)
                {
                    int type = D.getPerso().getType(num);
                    if (type == 2 || type == 6)//voleur
                    {
                        did = trap(num);
                    }
                    else if (type == 3 || type == 7)//healer
                    {
                        did = heal(num);
                    }
                    else
                    {
                        did = attack(num);
                    }
                }
                else
                {
                    did = fire(num);
                }
                // A failed action clears the objective and the path, so the next launch picks a
                // new goal.
                if (!did)
                {
                    D.getPerso().resetObjectif(num);
                    resetPath(num);
                }
            }
        }
        bool fire(int numP)
        {
            // Four directions times up to 5 tiles gives at most 20 entries. A direction is listed
            // once per target on it, so directions with more targets are chosen more often.
            int[] liste = new int[20];
            int nb = 0;

            int campP = D.getPerso().getCamp(numP);
            Point posP = D.getPerso().getCasePos(numP);

            for (int dir = 0; dir < 4; dir++)
            {
                Point voisin = D.getMap().getVoisin(posP, dir);
                int range = 0;
                while (voisin.X != -1 && !D.getMap().isBlocked(voisin) && range < 5)
                {
                    int numT = D.getMap().getPerso(voisin);
                    if (numT != -1)
                    {
                        int campT = D.getPerso().getCamp(numT);
                        if (((campP == 0 || campP == 1) && campT == 2) || ((campT == 0 || campT == 1) && campP == 2))
                        {
                            // Characters 0 to 3 count as targets only when they are on the current
                            // map number.
                            if (numT >= 4 || (numT < 4 && D.getPerso().getMapNum(numT) == D.mapNum))
                            {
                                liste[nb] = dir;
                                nb++;
                            }
                        }
                    }
                    voisin = D.getMap().getVoisin(voisin, dir);
                    range++;
                }
            }
            int hazard = -1;
            if (nb != 0)
            {
                hazard = D.getRandom().Next(nb);
                D.getPerso().setDirection(numP, liste[hazard]);

                // The character is turned toward the chosen line before the bullet is added and
                // the wait is set.
                D.addBullet(numP);
                D.getPerso().setWait(numP);
                return true;
            }
            return false;
        }
        bool trap(int num)
        {
            Point pos = D.getPerso().getCasePos(num);
            // Succeeds only on a free tile without a trap; the only effect here is setting the
            // wait.
            if (D.getMap().isFree(pos, num) && D.getMap().getTrap(pos) == 0)
            {
                D.getPerso().setWait(num);
                return true;
            }
            return false;
        }
        bool heal(int numP)
        {
            // One entry per direction, so at most 4; only the facing and the wait are changed
            // here.
            int[] liste = new int[4];
            int nb = 0;
            int campP = D.getPerso().getCamp(numP);
            Point posP = D.getPerso().getCasePos(numP);
            for (int dir = 0; dir < 4; dir++)
            {
                Point voisin = D.getMap().getVoisin(posP, dir);
                if (voisin.X != -1)
                {
                    int numT = D.getMap().getPerso(voisin);
                    if (numT != -1)
                    {
                        int campT = D.getPerso().getCamp(numT);
                        if (((campP == 0 || campP == 1) && (campT == 0 || campT == 1)) || (campP == 2 && campT == 2))
                        {
                            if (numT >= 4 || (numT < 4 && D.getPerso().getMapNum(numT) == D.mapNum))
                            {
                                int life = D.getPerso().getLife(numT);
                                int maxLife = D.getPerso().getMaxLife(numT);
                                if (life < maxLife)
                                {
                                    liste[nb] = dir;
                                    nb++;
                                }
                            }
                        }
                    }
                }
            }
            int hazard = -1;
            if (nb != 0)
            {
                hazard = D.getRandom().Next(nb);
                D.getPerso().setDirection(numP, liste[hazard]);
                D.getPerso().setWait(numP);
                return true;
            }
            return false;
        }
        bool attack(int numP)
        {
            int[] liste = new int[4];
            int nb = 0;
            int campP = D.getPerso().getCamp(numP);
            Point posP = D.getPerso().getCasePos(numP);
            for (int dir = 0; dir < 4; dir++)
            {
                Point voisin = D.getMap().getVoisin(posP, dir);
                if (voisin.X != -1)
                {
                    int numT = D.getMap().getPerso(voisin);
                    if (numT != -1)
                    {
                        int campT = D.getPerso().getCamp(numT);
                        if (((campP == 0 || campP == 1) && campT == 2) || ((campT == 0 || campT == 1) && campP == 2))
                        {
                            if (numT >= 4 || (numT < 4 && D.getPerso().getMapNum(numT) == D.mapNum))
                            {
                                liste[nb] = dir;
                                nb++;
                            }
                        }
                    }
                }
            }
            int hazard = -1;
            if (nb != 0)
            {
                hazard = D.getRandom().Next(nb);
                // A random opposing neighbour is faced; as in heal, only the direction and the
                // wait change here.
                D.getPerso().setDirection(numP, liste[hazard]);

                
                D.getPerso().setWait(numP);
                return true;
            }
            return false;
        }
    }
}
