/*
 * Loads all sprite sheets and the font through the content manager, then draws them through a
 * SpriteBatch using a shared tint, scale and rotation. Callers first choose a source rectangle
 * with setRectangle or setDecoRectangle. Every later image draw cuts that region out of whatever
 * texture it is given, so the rectangle has to match that texture. Overloads that take a colour,
 * scale or rotation write them into the shared fields, draw, and then restore white, 1 and 0, so
 * the plain overload keeps drawing with the defaults. Load must run before any drawing or
 * setDecoRectangle call, because it fills the arrays the constructor allocates and computes the
 * decoration cell size.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Diplomatie
{
    internal class DrawSlave
    {
        Game1 G;
        Data D;
        WindowManager WM;
        /// <summary>
        /// Shared draw state read by the four-argument draw and by the text methods; the overloads
        /// that set it put it back to these defaults afterwards.
        /// </summary>
        Color c = Color.White;
        float scale = 1, rot = 0;
        /// <summary>
        /// The constructor sizes the arrays from these counts and Load's loops read them again, so
        /// they must not change between the two calls; groundNb is public.
        /// </summary>
        public int groundNb = 21;
        private int persoNb = 26;
        private int chapterNb = 9;
        SpriteFont font;

        /// <summary>
        /// Pixel size of one cell of the deco sheet, which Load splits into 8 columns and 16 rows.
        /// </summary>
        public Point decoRect;
        /// <summary>
        /// Source rectangle for every image draw; it stays in effect until the next setRectangle or
        /// setDecoRectangle call.
        /// </summary>
        Rectangle rect;

        public Texture2D[] IGround,
            IPerso,
            IBullet,
            IAttack,
            IButton,
            ITransparent,
            ILogo,
            IOther,
            IChapter;

        public Texture2D IShadow, IDeco, IDecoTiny, IEmpty, IPixel,I200,I400,I600,ABXY,IBut,ILock,ILife,IBack,IBack2,IExcl,IInter,IAura;

        public DrawSlave(Game1 G, Data D)
        {
            this.G = G;
            this.D = D;
            WM = D.getWindowManager();
            // These sizes must cover the fixed indices Load writes, e.g. ITransparent needs five
            // slots for t50 through t250.
            ILogo = new Texture2D[3];
            IGround = new Texture2D[groundNb];
            IPerso = new Texture2D[persoNb];
            IBullet = new Texture2D[4];
            IAttack = new Texture2D[3];
            IButton = new Texture2D[3];
            ITransparent = new Texture2D[5];
            IChapter = new Texture2D[chapterNb];
            IOther = new Texture2D[2];
        }

        public void Load(ContentManager content)
        {
            IShadow = content.Load<Texture2D>("deco/Shadow");
            // Ground tiles are loaded by index, so assets deco/ground0 up to ground20 must all
            // exist, or Content.Load throws.
            for (int i = 0; i < groundNb; i++)
                IGround[i] = content.Load<Texture2D>("deco/ground" + i);
            ILogo[0] = content.Load<Texture2D>("logo/donkey2");
            ILogo[1] = content.Load<Texture2D>("logo/back");
            ILogo[2] = content.Load<Texture2D>("logo/GameOver");
            IBullet[0] = content.Load<Texture2D>("attack/arrow");
            IBullet[1] = content.Load<Texture2D>("attack/fire");
            IBullet[2] = content.Load<Texture2D>("attack/dart");
            IBullet[3] = content.Load<Texture2D>("attack/stone");
            IAttack[0] = content.Load<Texture2D>("attack/sword");
            IAttack[1] = content.Load<Texture2D>("attack/heal");
            IAttack[2] = content.Load<Texture2D>("attack/trap");
            IOther[0] = content.Load<Texture2D>("logo/pioneer");
            IOther[1] = content.Load<Texture2D>("logo/darkSeal");
            IButton[0] = content.Load<Texture2D>("HUD/4x1");
            IButton[1] = content.Load<Texture2D>("HUD/2x1");
            IButton[2] = content.Load<Texture2D>("HUD/1x1");
            IDeco = content.Load<Texture2D>("deco/deco");
            IDecoTiny = content.Load<Texture2D>("deco/decoTiny");
            IEmpty = content.Load<Texture2D>("deco/empty");
            font = content.Load<SpriteFont>("font");
            IPixel = content.Load<Texture2D>("HUD/pixel");
            ABXY = content.Load<Texture2D>("HUD/ABXY");
            I200 = content.Load<Texture2D>("HUD/200");
            I400 = content.Load<Texture2D>("HUD/400");
            I600 = content.Load<Texture2D>("HUD/600");
            IBut = content.Load<Texture2D>("HUD/start");
            ILock = content.Load<Texture2D>("HUD/lock");
            ILife = content.Load<Texture2D>("HUD/life");
            IBack = content.Load<Texture2D>("chapter/back");
            IBack2 = content.Load<Texture2D>("chapter/back2");
            IExcl = content.Load<Texture2D>("HUD/Excl");
            IInter = content.Load<Texture2D>("HUD/Inter");
            IAura = content.Load<Texture2D>("perso/Aura");
            for (int i = 0; i < persoNb; i++)
                IPerso[i] = content.Load<Texture2D>("perso/perso" + i);
            ITransparent[0] = content.Load<Texture2D>("HUD/t50");
            ITransparent[1] = content.Load<Texture2D>("HUD/t100");
            ITransparent[2] = content.Load<Texture2D>("HUD/t150");
            ITransparent[3] = content.Load<Texture2D>("HUD/t200");
            ITransparent[4] = content.Load<Texture2D>("HUD/t250");
            for (int i = 0; i < chapterNb; i++)
                IChapter[i] = content.Load<Texture2D>("chapter/chapter" + i);

            // Integer division: a 256 by 512 deco sheet gives 32 by 32 cells, and any leftover
            // pixels past the last full cell are never addressed.
            decoRect = new Point(IDeco.Width / 8, IDeco.Height / 16);
        }

        public void setRectangle(Texture2D image)
        {
            // Selects the whole texture, which is needed before drawing any image that is not
            // split into cells.
            rect = new Rectangle(0, 0, image.Width, image.Height);
        }

        public void setDecoRectangle(int x, int y)
        {
            // With 32 by 32 cells, x 2 and y 3 select the region starting at (64, 96) with size 32
            // by 32. This is only valid after Load has set decoRect.
            rect = new Rectangle(x * decoRect.X, y * decoRect.Y, decoRect.X, decoRect.Y);
        }

        public void setRectangle(Texture2D image, int x, int y, int maxX, int maxY)
        {
            // Splits the image into a maxX by maxY grid and picks cell (x, y). A 100 pixel wide
            // image with maxX 3 gives 33 pixel cells, and a maxX or maxY of zero throws on the
            // division.
            int sx = image.Width / maxX;
            int sy = image.Height / maxY;
            rect = new Rectangle(x * sx, y * sy, sx, sy);
        }

        public void draw(SpriteBatch batch, Texture2D image, Vector2 pos)
        {
            // The final scale multiplies the viewport scale, the per-call scale and the master
            // scale. The origin is the top-left corner, so rotation pivots there.
            batch.Draw(image, pos, rect, c, rot, Vector2.Zero, G.viewportScale * scale * G.masterScale, SpriteEffects.None, 0);
        }

        public void draw(SpriteBatch batch, Texture2D image, Vector2 pos, Color c)
        {
            draw(batch, image, pos, c, 1, 0);
        }

        public void draw(SpriteBatch batch, Texture2D image, Vector2 pos, Color c, float scale)
        {
            draw(batch, image, pos, c, scale, 0);
        }

        public void draw(SpriteBatch batch, Texture2D image, Vector2 pos, Color c, float scale, float rot)
        {
            // The colour goes through the shared fields because the base draw reads only them.
            // Resetting afterwards keeps one tinted or scaled draw from affecting the next one.
            setParam(c, scale, rot);
            draw(batch, image, pos);
            setParam(Color.White, 1, 0);
        }

        private void setParam(Color c, float scale, float rot)
        {
            this.c = c;
            this.scale = scale;
            this.rot = rot;
        }

        public void DrawTexte(SpriteBatch batch, string s, Vector2 pos, Color c)
        {
            // Text is scaled by the viewport scale and the shared scale only, without the master
            // scale used for images. The colour argument is used directly, while rotation comes
            // from the shared field.
            batch.DrawString(font, s, pos, c, rot, Vector2.Zero, G.viewportScale * scale, SpriteEffects.None, 0);
        }

        public void DrawTexte(SpriteBatch batch, string s, Vector2 pos)
        {
            batch.DrawString(font, s, pos, c, rot, Vector2.Zero, G.viewportScale * scale, SpriteEffects.None, 0);
        }

        public void DrawTexte(SpriteBatch batch, string s, Vector2 pos, Color c, float scale)
        {
            // Sets rotation to 0 together with the colour and scale, draws, then restores the
            // defaults as the image overloads do.
            setParam(c, scale,0);
            batch.DrawString(font, s, pos, c, rot, Vector2.Zero, G.viewportScale * scale, SpriteEffects.None, 0);
            setParam(Color.White, 1, 0);
        }
    }
}
