/*
 * Tracks the camera as an 800 by 600 pixel view centred on a target point. The view is clamped so
 * it shows at most two cells beyond each map edge, and the class computes which cells fall inside
 * it. setPos runs the clamp, which also derives the top-left cell, and then update, which depends
 * on that cell. reset must be called again whenever the map size changes.
 */
using Microsoft.Xna.Framework;

namespace Diplomatie
{
    class WindowManager
    {//Gere les mouvement de l'écran
        Game1 G;
        Data D;
        Point size, casePos, pos, caseStart, caseEnd, end, maxSize;

        public WindowManager(Game1 G, Data D)
        {
            this.G = G;
            this.D = D;
            size = new Point(800, 600);
            reset();
        }

        public void reset()
        {
            // Map size in pixels; with 32 pixel cells and a 40 by 30 map this is 1280 by 960.
            maxSize = new Point(G.mapSize.X * G.caseSize.X, G.mapSize.Y * G.caseSize.Y);
        }

        internal void setPos(Point pos)
        {
            // Centres the view on the target: a target of (400, 300) gives pos (0, 0).
            this.pos.X = pos.X - size.X / 2;
            this.pos.Y = pos.Y - size.Y / 2;
            checkBorder();
            update();
        }

        private void checkBorder()
        {
            if (pos.X < -2 * G.caseSize.X)
                pos.X = -2 * G.caseSize.X;
            if (pos.Y < -2 * G.caseSize.Y)
                pos.Y = -2 * G.caseSize.Y;

            // With the 1280 pixel wide map above and 32 pixel cells, pos.X stays between -64 and
            // 544.
            if (pos.X > maxSize.X - size.X + 2 * G.caseSize.X)
                pos.X = maxSize.X - size.X + 2 * G.caseSize.X;
            if (pos.Y > maxSize.Y - size.Y + 2 * G.caseSize.Y)
                pos.Y = maxSize.Y - size.Y + 2 * G.caseSize.Y;

            // Integer division truncates toward zero, so a pos.X of -50 with 32 pixel cells gives
            // cell -1, not -2.
            casePos.X = pos.X / G.caseSize.X;
            casePos.Y = pos.Y / G.caseSize.Y;
        }

        public void update()
        {
            //Update le min et max des case visible
            caseStart.X = casePos.X - 1;
            caseStart.Y = casePos.Y - 1;
            // The range starts one cell before the view and ends one cell after it, so partly
            // visible tiles are included. Both ends are clamped to the two-cell border around the
            // map.
            if (caseStart.X < -2)
                caseStart.X = -2;
            if (caseStart.Y < -2)
                caseStart.Y = -2;

            caseEnd.X = (pos.X + size.X) / G.caseSize.X + 1;
            caseEnd.Y = (pos.Y + size.Y) / G.caseSize.Y + 1;
            if (caseEnd.X > G.mapSize.X + 2)
                caseEnd.X = G.mapSize.X + 2;
            if (caseEnd.Y > G.mapSize.Y + 2)
                caseEnd.Y = G.mapSize.Y + 2;

            end.X = pos.X + size.X;
            end.Y = pos.Y + size.Y;
        }

        internal Point getStartCase()
        {
            return caseStart;
        }

        internal Point getEndCase()
        {
            return caseEnd;
        }

        internal Point getPosCase()
        {
            return casePos;
        }

        internal Point getStart()
        {
            // Returns the same value as getPos: the top-left pixel of the view.
            return pos;
        }

        internal Point getEnd()
        {
            return end;
        }

        internal Point getPos()
        {
            return pos;
        }
    }
}
