/*
 * Draws the visible part of the tile map: for every cell in the window manager's start-to-end cell
 * range it works out a screen position and layers ground, decoration, small decoration and shadow
 * sprites through DS. It sets DS's source rectangle before each draw. Cells inside the map get a
 * tint chosen from their trap value. Cells beyond the border borrow the tiles of the nearest edge
 * cell and are drawn light gray, so the view past the map edge is filled with repeated edge tiles.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Diplomatie
{
    class MapDraw
    {
        private Game1 G;
        private Data D;
        private WindowManager WM;
        private Map map;
        private DrawSlave DS;
        

        /// <summary>
        /// Keeps the references D returns at construction, and WM and map are not fetched again
        /// later, so D must already hold them when this runs.
        /// </summary>
        public MapDraw(Game1 G, Data D, DrawSlave DS)
        {
            this.G = G;
            this.D = D;
            this.DS = DS;

            WM = D.getWindowManager();
            map = D.getMap();
        }

        /// <summary>
        /// Columns run from start.X up to but not including end.X, and rows likewise, so end is an
        /// exclusive bound. Within a cell the layers are drawn in the fixed order ground,
        /// decoration, small decoration, shadow, so each later one covers the earlier ones.
        /// </summary>
        internal void highDraw(SpriteBatch batch)
        {
            Point start = WM.getStartCase();
            Point end = WM.getEndCase();
            Point startPos = WM.getPos();  
            Point casePos;
            Vector2 screenPos=new Vector2();
            for (int i = start.X; i < end.X; i++)
            {
                for (int j = start.Y; j < end.Y; j++)
                {
                    casePos = new Point(i, j);
                    // The pixel position is the cell index times the cell size minus the window's
                    // pixel offset, then passed through G.newPos. Example with 32x32 cells and
                    // offset (40, 0): cell (3, 2) gives (56, 64) before newPos.
                    screenPos = new Vector2(i * G.caseSize.X - startPos.X, j * G.caseSize.Y - startPos.Y);
                    screenPos = G.newPos(screenPos);
                    if (D.getMap().inBorder(casePos))
                    {
                        /******************* Dessin du sol **********************/
                        int trap = D.getMap().getTrap(casePos);
                       
                        // Trap 0 and any value outside 1 to 4 leave the ground untinted (white); 1
                        // gives green, 2 red, and 3 or 4 cornflower blue.
                        Color c = Color.White;
                        if (trap == 1)
                        {
                            c = Color.Green;
                        }
                        else if (trap==2)
                        {
                            c = Color.Red;
                        }
                        else if (trap==3 || trap==4)
                        {
                            c = Color.CornflowerBlue;
                        }
             
                        int sol = map.getGround(casePos);
                        // The source rectangle is always taken from the first ground texture,
                        // whichever texture sol selects.
                        DS.setRectangle(DS.IGround[0]);
                        DS.draw(batch, DS.IGround[sol], screenPos, c, 1f, 0f);
                       
                        
                        
                        /******************* Dessin de la deco **********************/
                        int deco = map.getDeco(i, j);
                        // A value of -1 means the cell has nothing on this layer; small decoration
                        // and shadow below use the same convention.
                        if (deco != -1)
                        {
                            drawDeco(batch, screenPos, deco);
                        }
                        /*************** Dessin de la deco tiny *****************/
                        int decoTiny = map.getDecoTiny(i, j);
                        if (decoTiny != -1)
                        {
                            drawDecoTiny(batch, screenPos, decoTiny);
                        }

                        /******************* Dessin de l'ombre **********************/
                        int shadow = D.getMap().getShadow(casePos);
                        
                        if (shadow != -1)
                        {
                            drawShadow(batch, screenPos, shadow);
                        }
                    }
                    else
                    {
                        // Each axis is clamped independently into 0 .. mapSize-1. Example with a
                        // 20x15 map: cell (-2, 17) reads its tiles from (0, 14).
                        Point pos2 = new Point(i, j);
                        if (i >= G.mapSize.X)
                        {
                            pos2.X = G.mapSize.X - 1;
                        }
                        if (j >= G.mapSize.Y)
                        {
                            pos2.Y = G.mapSize.Y - 1;
                        }
                        if (i < 0)
                        {
                            pos2.X = 0;
                        }
                        if (j < 0)
                        {
                            pos2.Y = 0;
                        }
                   
                        DS.setRectangle(DS.IGround[0]);
                        int sol = map.getGround(pos2);
                        // Outside the border there is no trap tint and no small decoration, only
                        // ground, decoration and shadow taken from the clamped cell.
                        DS.draw(batch, DS.IGround[sol], screenPos, Color.LightGray, 1f, 0f);
                        int deco = map.getDeco(pos2);
                        if (deco != -1)
                        {
                            drawDeco(batch, screenPos, deco);
                        }
                        
                        int shadow = D.getMap().getShadow(pos2);
                        if (shadow != -1)
                        {
                            drawShadow(batch, screenPos, shadow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns white unless i equals checkPoint. In that case lap -1 through 6 each select one
        /// fixed color and any other lap gives black. Example: i == checkPoint with lap 2 returns
        /// pink.
        /// </summary>
        private Color getBorneColor(int i, int checkPoint, int lap)
        {
            if (i == checkPoint)
            {
                if (lap == -1)
                {
                    return Color.Cyan;
                }
                else if (lap == 0)
                {
                    return Color.GreenYellow;
                }
                else if (lap == 1)
                {
                    return Color.Yellow;
                }
                else if (lap == 2)
                {
                    return Color.Pink;
                }
                else if (lap == 3)
                {
                    return Color.Magenta;
                }
                else if (lap == 4)
                {
                    return Color.BlueViolet;
                }
                else if (lap == 5)
                {
                    return Color.CornflowerBlue;
                }
                else if (lap == 6)
                {
                    return Color.Gray;
                }
                else
                {
                    return Color.Black;
                }
            }
            return Color.White;
        }

        private void drawDeco(SpriteBatch batch, Vector2 screenPos, int deco)
        {
            // The decoration sheet is addressed as 8 columns: column deco % 8, row deco / 8.
            // Example: deco 19 selects column 3, row 2.
            DS.setDecoRectangle(deco % 8, deco / 8);
            DS.draw(batch, DS.IDeco, screenPos);
        }
        private void drawDecoTiny(SpriteBatch batch, Vector2 screenPos, int decoTiny)
        {
            // Same 8-column addressing as drawDeco, applied to the small-decoration sheet.
            DS.setDecoRectangle(decoTiny % 8, decoTiny / 8);
            DS.draw(batch, DS.IDecoTiny, screenPos);
        }
        private void drawShadow(SpriteBatch batch, Vector2 screenPos, int shadow)
        {
            // The shadow sheet is addressed as 2 columns, so shadow 3 selects column 1, row 1.
            DS.setRectangle(DS.IShadow,shadow % 2, shadow / 2,2,2);
            DS.draw(batch, DS.IShadow, screenPos);
        }
    }
}
