/*
 * Draws every screen the game shows through one shared DrawSlave. The map is drawn first; then
 * comes a chapter picture, the normal play layer (characters, bullets, join prompts) or a fading
 * map transition, and finally a dialogue box or the pause screen. The game calls DrawMenu,
 * DrawLogo and drawBuy separately for the menu pages, the start screen and the end-of-trial
 * screen. All state is read from Data and Game1 on each frame; nothing is stored between frames
 * here. DrawSlave is handed the ContentManager in Load, and every draw method uses its texture
 * fields.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Diplomatie
{
    /// <summary>
    /// Owns the map and character drawers and routes each frame to the right layers. It only reads
    /// the Game1 and Data state, never changes it.
    /// </summary>
    class DataDraw
    {
        /// <summary>
        /// Game object, read for scales, pause, god mode, trial state, menu, save manager and
        /// position conversion through newPos.
        /// </summary>
        private Game1 G;
        /// <summary>
        /// Shared game data: dialogue, transition, chapter, bullet, score and player state.
        /// </summary>
        private Data D;
        /// <summary>
        /// Taken from Data once in the constructor; drawBullet uses it for the visible window
        /// bounds and offset.
        /// </summary>
        private WindowManager WM;

        /// <summary>
        /// Draws the map layer; Draw calls it first on every frame.
        /// </summary>
        private MapDraw map;
        /// <summary>
        /// Draws characters, both in play and as large portraits in dialogue.
        /// </summary>
        private PersoDraw perso;
        /// <summary>
        /// The DrawSlave that holds the textures and text drawing; the same instance is passed to
        /// MapDraw and PersoDraw.
        /// </summary>
        private DrawSlave DS;

        public DataDraw(Game1 G, Data D)
        {
            this.G = G;
            this.D = D;

            WM = D.getWindowManager();

            // DrawSlave has to exist before the two drawers below, because both receive it.
            DS = new DrawSlave(G, D);
            map = new MapDraw(G, D, DS);
            perso = new PersoDraw(G, D, DS);
        }

        public void Load(ContentManager content)
        {
            // Only the DrawSlave loads content; MapDraw and PersoDraw use its textures.
            DS.Load(content);           
        }

        internal void Draw(SpriteBatch batch)
        {
            // The map sits under every other layer, including the chapter picture and the
            // transition fade.
            map.highDraw(batch);
            // A chapter picture (chapterAnim other than -1) takes priority over a transition.
            // Play-layer sprites are drawn only when neither is active.
            if (D.chapterAnim !=-1)
            {
                drawChapterAnim(batch, D.chapterAnim);
            }
            else if (D.transition == -1)
            {                
                perso.highDraw(batch);
                drawBullet(batch);
                drawNewPlayer(batch);
            }
            else
            {
                drawTransition(batch);
            }

            // The dialogue box is drawn only while the game is not paused. When paused, the pause
            // screen is drawn over everything instead.
            if (!G.pause)
            {
                //dessin des menu de dialogue
                if(D.dialogue>-1)
                {
                    // Text column x is 60 by default and moves to 100 on page 0 to make room for
                    // the hero's name. The y value is reset inside the loop below.
                    Vector2 pos = new Vector2(60, 450);
                    DS.setRectangle(DS.I200);
                    // Dialogue box background spans the bottom of the screen from y 440, using a
                    // scale of 4 divided by the master scale.
                    DS.draw(batch, DS.I200, new Vector2(0, 440), Color.White, 4f / G.masterScale);

                    //dessin du perso inconnu
                    if (D.dialoguePage == 0)
                    {
                        pos = new Vector2(100, 450);
                        // Page 0 shows the current lead hero, actualHero indexed by firstHero, on
                        // the left, with its name printed under the portrait at (20, 555).
                        int type = D.getPerso().getType(D.actualHero[D.firstHero]);
                        perso.drawPNJ(batch, D.actualHero[D.firstHero], new Vector2(50, 515), type, 1.5f);
                        String name = getPersoName(D.actualHero[D.firstHero]);
                        DS.DrawTexte(batch, name, new Vector2(pos.X-80, pos.Y+105), Color.Black, 0.35f);
                    }
                    //dessin du perso connu
                    if (D.dialoguePage == 1 && D.dialoguePerso != -1)
                    {
                        int type = D.getPerso().getType(D.dialoguePerso);
                        perso.drawPNJ(batch, D.dialoguePerso, new Vector2(700, 515), type, 1.5f);
                    }
                    //affichage du texte
                    for (int i = 0; i < 4; i++)
                    {
                        pos.Y = 450;
                        String texte = D.getEvent().getTexte(D.dialogue, i + D.dialoguePage*5);
                        DS.DrawTexte(batch, texte, new Vector2(pos.X, pos.Y + 22 * i), Color.Black, 0.35f);
                    }
                }
            }
            else
            {
                //dessin de l'ecran pause
                DS.setRectangle(DS.ILogo[1]);
                // Pause-screen positions all pass through G.newPos, while the dialogue box uses
                // its positions as they are.
                Vector2 pos = G.newPos(new Vector2(0, 0));
                DS.draw(batch, DS.ILogo[1], pos, Color.White, 1 / G.masterScale);
                //titre "pause"
                DS.setRectangle(DS.I600);
                pos = G.newPos(new Vector2(80, 60));
                DS.draw(batch, DS.I600, pos, Color.White, 0.8f / G.masterScale);
                pos = G.newPos(new Vector2(275, 100));
                DS.DrawTexte(batch, "PAUSE", pos, Color.Black);

                // Shown below the title only while G.godMode is set.
                if (G.godMode)
                {
                    pos = G.newPos(new Vector2(275, 175));
                    DS.DrawTexte(batch, "God Mode", pos, Color.Black,0.75f);
                }


                //dessin des bouton pour continuer idans le jeu
                DS.setRectangle(DS.ABXY, 0, 0, 4, 1);
                pos = G.newPos(new Vector2(100, 480));
                DS.draw(batch, DS.ABXY, pos, Color.White, 0.5f / G.masterScale);
                pos = G.newPos(new Vector2(150, 480));
                DS.DrawTexte(batch, "Continue", pos, Color.Black, 0.5f);

                //dessin des bouton pour retourner au menu
                DS.setRectangle(DS.IBut, 0, 2, 2, 3);
                pos = G.newPos(new Vector2(400, 487));
                DS.draw(batch, DS.IBut, pos, Color.White);
                pos = G.newPos(new Vector2(450, 480));
                DS.DrawTexte(batch, "Quit game", pos, Color.Black, 0.5f);
                
                // The warning appears only in the story mode; in the random-map mode it is never
                // shown, whatever the save manager reports.
                if (!G.getSaveManager().saveOK() && !D.randomMap)
                {
                    pos = G.newPos(new Vector2(225, 165));
                    DS.DrawTexte(batch,"Saving disabled",pos,Color.Black,0.75f);
                }

                //affichage des explications du jeu dans le cas du mode en difficulté croissante
                if (D.randomMap)
                {
                    // Difficulty 0 in the random-map mode shows the control help. Any higher level
                    // shows the level number and score instead.
                    if (D.difficulty == 0)
                    {
                        // Same ABXY cell (2) as the attack help in the story-mode branch below.
                        // Cell 0 is used for the stair or bed action.
                        DS.setRectangle(DS.ABXY, 2, 0, 4, 1);
                        pos = G.newPos(new Vector2(150, 225));
                        DS.draw(batch, DS.ABXY, pos, Color.White, 0.5f / G.masterScale);
                        pos = G.newPos(new Vector2(200, 225));
                        DS.DrawTexte(batch, "shoot / attack / put trap / heal", pos, Color.Black, 0.5f);

                        DS.setRectangle(DS.ABXY, 0, 0, 4, 1);
                        pos = G.newPos(new Vector2(150, 300));
                        DS.draw(batch, DS.ABXY, pos, Color.White, 0.5f / G.masterScale);
                        pos = G.newPos(new Vector2(200, 285));
                        DS.DrawTexte(batch, "On a stair or on a bed", pos, Color.Black, 0.5f);
                        pos = G.newPos(new Vector2(200, 325));
                        DS.DrawTexte(batch, "to finish a level", pos, Color.Black, 0.5f);

                        DS.setRectangle(DS.IBut, 0, 0, 2, 3);
                        pos = G.newPos(new Vector2(150, 375));
                        // IBut is drawn at a fixed scale of 1.5, not divided by masterScale like
                        // the ABXY icons.
                        DS.draw(batch, DS.IBut, pos, Color.White, 1.5f);
                        pos = G.newPos(new Vector2(200, 375));
                        DS.DrawTexte(batch, " change hero", pos, Color.Black, 0.5f);
                    }
                    else //sinon, affichage du niveau et du score
                    {                        
                        // For example, difficulty 3 and score 4200 show "Level : 3" and "Score :
                        // 4200".
                        pos = G.newPos(new Vector2(200, 200));
                        DS.DrawTexte(batch, "Level : " + D.difficulty, pos, Color.Black);
                        pos = G.newPos(new Vector2(200, 300));
                        DS.DrawTexte(batch, "Score : " + D.score, pos, Color.Black);
                    }
                }
                else //dans l'autre mode, affichage des directives du jeu
                {
                    // Story-mode help: same layout as the difficulty-0 help, but cell 0 is
                    // described as speaking or sleeping, on one line at y 300.
                    DS.setRectangle(DS.ABXY, 2, 0, 4, 1);
                    pos = G.newPos(new Vector2(150, 225));
                    DS.draw(batch, DS.ABXY, pos, Color.White, 0.5f / G.masterScale);
                    pos = G.newPos(new Vector2(200, 225));
                    DS.DrawTexte(batch, "shoot / attack / put trap / heal", pos, Color.Black, 0.5f);

                    DS.setRectangle(DS.ABXY, 0, 0, 4, 1);
                    pos = G.newPos(new Vector2(150, 300));
                    DS.draw(batch, DS.ABXY, pos, Color.White, 0.5f / G.masterScale);
                    pos = G.newPos(new Vector2(200, 300));
                    DS.DrawTexte(batch, "to speak or to go to sleep", pos, Color.Black, 0.5f);

                    DS.setRectangle(DS.IBut, 0, 0, 2, 3);
                    pos = G.newPos(new Vector2(150, 375));
                    DS.draw(batch, DS.IBut, pos, Color.White, 1.5f);
                    pos = G.newPos(new Vector2(200, 375));
                    DS.DrawTexte(batch, " change hero", pos, Color.Black, 0.5f);
                }
            }
        }

        /// <summary>
        /// renvoi le nom associé a un perso en fonction de son ID
        /// </summary>
        /// <param name="val">ID du personage</param>
        /// <returns>le nom chaine</returns>
        private String getPersoName(int val)
        {
            // IDs 1, 2 and 3 get their own names. Any other value, including 0 and negative IDs,
            // keeps the default name set here.
            String name = "Moeni";
            if (val == 1)
                name = "Rabia";
            else if (val == 2)
                name = "Ite";
            else if (val == 3)
                name = "Lear";


            return name;
        }

        /// <summary>
        /// permet de dessiner les texte demandant aux autres joueurs de descendre dans l'arene
        /// </summary>
        /// <param name="batch">SpriteBatch a utiliser pour le dessin</param>        
        private void drawNewPlayer(SpriteBatch batch)
        {
            // One prompt slot for each of the four player indexes, 175 pixels apart: slot 0 at x
            // 60, slot 3 at x 585.
            for(int i =0;i<4;i++)
            {
                // Prompts are shown only when D.friend is true, and only for slots whose playing
                // flag is false.
                if( !D.playing[i] && D.friend)
                {
                    Vector2 pos = G.newPos(new Vector2(60 + 175 * i, 60));
                    DS.DrawTexte(batch, "Press 'Start'", pos, Color.Black,0.35f);
                    pos = G.newPos(new Vector2(60 + 175 * i, 80));
                    DS.DrawTexte(batch, "  to join", pos, Color.Black, 0.35f);
                }
            }
        }

        /// <summary>
        /// permet de dessiner les evenements aleatoire du mode en difficulté croissante
        /// </summary>
        /// <param name="batch">SpriteBatch a utiliser pour le dessin</param>
        /// <param name="val">ID de l'event a dessiner </param>
        private void drawChapterAnim(SpriteBatch batch, int val)
        {
            // Layers are drawn back to front: full background at the origin, an inner panel at
            // (105, 15), then the chapter image offset by 8 pixels inside it.
            DS.setRectangle(DS.IBack);
            DS.draw(batch, DS.IBack, Vector2.Zero, Color.White, 1 / G.masterScale);

            DS.setRectangle(DS.IBack2);
            DS.draw(batch, DS.IBack2, new Vector2(105, 15), Color.White, 1 / G.masterScale);

            // The picture is chosen by D.chapterAnim, which is already known to be other than -1
            // when Draw calls this method.
            DS.setRectangle(DS.IChapter[D.chapterAnim]);
            DS.draw(batch, DS.IChapter[D.chapterAnim], new Vector2(113, 23), Color.White, 1 / G.masterScale);

            // Five text lines from the event object, 25 pixels apart starting at y 415.
            for (int i = 0; i < 5; i++)
            {
                String texte = D.getEvent().getChapterText(i);
                DS.DrawTexte(batch, texte, new Vector2(80, 415 + 25 * i), Color.Black,0.35f);
            }

            DS.setRectangle(DS.ABXY, 0, 0, 4, 1);
            // Button icon at the lower right corner, using the same ABXY cell as the other
            // continue prompts.
            DS.draw(batch, DS.ABXY, new Vector2(720, 520), Color.White, 0.4f);
        }

        /// <summary>
        /// permet de dessiner la transition entre deux maps
        /// </summary>
        /// <param name="batch">SpriteBatch a utiliser pour le dessin</param>
        private void drawTransition(SpriteBatch batch)
        {
            if (D.transition != -1)
            {
                // The transition counter is split into steps of 20, which rise to 4 and then fall
                // back. For example, 60 gives step 3, 100 gives 5 and then 8 - 5 = 3, and 160
                // gives 8 and then 0. The fade level therefore peaks in the middle of the
                // transition.
                int i = D.transition / 20;
                if (i > 4) i = 8 - i;

                DS.setRectangle(DS.ITransparent[i]);
                // The overlay is drawn with a scale of 50 at the origin, stretching the
                // transparent tile over the screen.
                DS.draw(batch, DS.ITransparent[i], new Vector2(0, 0), Color.White,50);
                // The map name is printed during the fade only in the story mode; random maps show
                // the fade alone.
                if (!D.randomMap)
                {
                    //affichage du nom de la map
                    String texte = D.getMapName();
                    DS.DrawTexte(batch, texte, new Vector2(250, 250), Color.Black);
                }
            }
        }

        /// <summary>
        /// permet de dessiner l'effet des balles
        /// </summary>
        /// <param name="batch">SpriteBatch a utiliser pour le dessin</param>
        private void drawBullet(SpriteBatch batch)
        {
            //on va dessiner la map avec les marges grace au DrawSlave, pour cela on utilise un marge fictive que l'on initialise a l'origine
            Vector2 pos =new Vector2();
            // Screen offset starts at the origin. Each visible bullet overwrites it below with its
            // position relative to the window.
            pos.X = 0;
            pos.Y = 0;

            // start and end bound the visible part of the world; winPos is subtracted to turn
            // world positions into window positions.
            Point start = WM.getStart();
            Point end = WM.getEnd();
            Point winPos = WM.getPos();

            Bullet bullet = D.getBullet();

            Vector2 bulletPos;

            // Every bullet slot up to getNB is scanned, and dead slots are skipped.
            for (int i = 0; i < bullet.getNB(); i++)
                if (bullet.isAlive(i))
                {
                    int bulletDir = bullet.getDir(i);
                    DS.setRectangle(DS.IBullet[1]);

                    int type = bullet.getType(i);
                    bulletPos = bullet.getPos(i);


                    // Strict bounds: a bullet lying exactly on the start or end edge is not drawn.
                    if ((bulletPos.X > start.X) && (bulletPos.Y > start.Y) && (bulletPos.X < end.X) && (bulletPos.Y < end.Y))
                    {
                        // The offset is centred on the tile, then nudged by 5 + 15 in x and 5 + 10
                        // in y. For example, bullet x 300, window x 100 and tile width 40 give 300
                        // - 100 - 20 + 20 = 200.
                        pos.X = bulletPos.X - winPos.X - G.caseSize.X/2 + 5;
                        pos.Y = bulletPos.Y - winPos.Y - G.caseSize.Y / 2 + 5;

                        pos.X = pos.X + 15;
                        pos.Y = +10 + pos.Y;


                        // Directions 0 to 3 map to diagonal rotations of 45, 135, 315 and 225
                        // degrees. Any other direction value keeps angle 0.
                        float angle =0;
                        if (bulletDir == 0) angle = (float)Math.PI/4;
                        if (bulletDir == 1) angle = (float)Math.PI*3/4;
                        if (bulletDir == 2) angle = (float)Math.PI*7/4;
                        if (bulletDir == 3) angle = (float)Math.PI*5/4;

                        pos = G.newPos(pos);
                        // The sprite is picked by the bullet's type, and each bullet is drawn at
                        // scale 0.6.
                        DS.draw(batch, DS.IBullet[type], pos, Color.White, 0.6f,angle);
                    }                
                }             
        }



        /// <summary>
        /// permet de dessiner le menu de choix au debut du jeu
        /// </summary>
        /// <param name="batch">SpriteBatch a utiliser pour le dessin</param>
        internal void DrawMenu(SpriteBatch batch)
        {
            Menu menu = G.getMenu();
            // A step value of 3 reuses frame 1. A counter that runs from 0 to 3 therefore plays
            // the frames as 0, 1, 2, 1.
            int pas = D.pas;
            if (pas == 3) pas = 1;

            // Pages 0 to 5 form one else-if chain. Page 7 is checked separately below, and the
            // back icon is drawn for every page except 0.
            if(menu.getPage() == 0)
            {
                DS.setRectangle(DS.ILogo[1]);
                DS.draw(batch, DS.ILogo[1], Vector2.Zero, Color.White, 1 / G.masterScale);

                Vector2 pos;

                for (int i = 0; i < menu.getButtonNb().X; i++)
                {
                    for (int j = 0; j < menu.getButtonNb().Y; j++)
                    {
                        // Grid layout: columns 300 pixels apart starting at x 140, rows 155 pixels
                        // apart starting at y 100. Column 1, row 1 lands at (440, 255), and its
                        // button frame is drawn 40 pixels to the left.
                        pos = new Vector2(i * 300 + 100 + 40, 100 + j * 155);
                        
                        DS.setRectangle(DS.IButton[0]);
                        DS.draw(batch, DS.IButton[0], new Vector2(pos.X - 40, pos.Y), Color.White);

                        // The selected button gets a cyan character sprite beside it and gold
                        // text. Every other button gets silver text.
                        if (menu.getCurseur().Y == j && menu.getCurseur().X == i)
                        {
                            DS.setRectangle(DS.IPerso[15], pas, 0, 3, 4);

                            DS.draw(batch, DS.IPerso[15], new Vector2(pos.X - 25, pos.Y - 5), Color.Cyan);

                            // Texts are numbered column by column: with 2 rows, column 1, row 0
                            // reads text index 2.
                            DS.DrawTexte(batch, menu.getTexte(i * menu.getButtonNb().Y + j), new Vector2(pos.X + 20, pos.Y + 10), Color.Gold, 0.5f);
                        }
                        else
                        {
                            DS.DrawTexte(batch, menu.getTexte(i * menu.getButtonNb().Y + j), new Vector2(pos.X + 20, pos.Y + 10), Color.Silver, 0.5f);
                        }
                    }
                }
                DS.DrawTexte(batch, "Dungeon Tales", new Vector2(150, 500), Color.Black);

                // In trial mode, a buy prompt with an ABXY icon is added at (250, 190).
                if (G.trial)
                {
                    pos = new Vector2(250, 190);
                    DS.setRectangle(DS.ABXY, 2, 0, 4, 1);
                    DS.draw(batch, DS.ABXY, pos, Color.White, 0.4f);
                    DS.DrawTexte(batch, "Buy game", new Vector2(pos.X + 45, pos.Y - 5), Color.Black, 0.75f);
                }
            }
            else if (menu.getPage() == 1)
            {
                DS.setRectangle(DS.ILogo[1]);
                DS.draw(batch, DS.ILogo[1], Vector2.Zero, Color.White, 1 / G.masterScale);

                for (int i = 0; i < menu.getButtonNb().X; i++)
                {
                    for (int j = 0; j < menu.getButtonNb().Y; j++)
                    {
                        // Page 1 stacks its buttons in one column at x 290, 125 pixels apart. The
                        // column index i does not move the button.
                        Vector2 pos = new Vector2(290, 150 + j * 125);

                        DS.setRectangle(DS.IButton[0]);
                        DS.draw(batch, DS.IButton[0], new Vector2(pos.X-40,pos.Y), Color.White);

                        String word = menu.getTexte(i * menu.getButtonNb().Y + j);

                        // The button in column 0, row 1 is relabelled "No storage" while the save
                        // manager has no device. Only the label changes; the button is still
                        // drawn.
                        if (i == 0 && j == 1 && G.getSaveManager().device == null)
                        {
                            word = "No storage";
                        }

                        if (menu.getCurseur().Y == j && menu.getCurseur().X == i)
                        {
                            DS.setRectangle(DS.IPerso[15], pas, 0, 3, 4);

                            DS.draw(batch, DS.IPerso[15], new Vector2(pos.X - 25, pos.Y - 5), Color.Cyan);

                            DS.DrawTexte(batch, word, new Vector2(pos.X + 20, pos.Y + 10), Color.Gold, 0.5f);
                        }
                        else
                        {
                            DS.DrawTexte(batch, word, new Vector2(pos.X + 20, pos.Y + 10), Color.Silver, 0.5f);
                        }
                    }
                }
            }
            else if (menu.getPage() == 2)
            {
                DS.setRectangle(DS.ILogo[1]);
                DS.draw(batch, DS.ILogo[1], Vector2.Zero, Color.White, 1 / G.masterScale);

                // Game-over page for the random-map mode, showing the reached level and the score.
                Vector2 pos = G.newPos(new Vector2(150, 150));                
                DS.DrawTexte(batch, "You died", pos, Color.Black);

                pos = G.newPos(new Vector2(175, 250));
                DS.DrawTexte(batch, "Level : " + D.difficulty, pos, Color.Black);
                pos = G.newPos(new Vector2(175, 350));
                DS.DrawTexte(batch, "Score : " + D.score, pos, Color.Black);                

                pos = G.newPos(new Vector2(100, 450));
                // Score tiers are checked from lowest to highest. For example, 6000 fails the
                // checks for 2500 and 5000 and falls into the tier below 7500, the third one.
                // Scores of 25000 and more reach the last tier.
                if (D.score < 2500)
                    DS.DrawTexte(batch, "You're strong as a mouse", pos,Color.Black,0.6f);
                else if (D.score < 5000)
                    DS.DrawTexte(batch, "You're strong as a cat", pos, Color.Black,0.6f);
                else if (D.score < 7500)
                    DS.DrawTexte(batch, "You're strong as a wolf", pos, Color.Black,0.6f);
                else if (D.score < 10000)
                    DS.DrawTexte(batch, "You're strong as a troll", pos, Color.Black,0.6f);
                else if (D.score < 15000)
                    DS.DrawTexte(batch, "You're strong as a baby dragon", pos, Color.Black,0.6f);
                else if (D.score < 25000)
                    DS.DrawTexte(batch, "You're strong as a dragon", pos, Color.Black,0.6f);
                else 
                    DS.DrawTexte(batch, "You're strong as a god", pos, Color.Black,0.6f);

                // In trial mode, a line about the level-5 lock is added under the ranking.
                if (G.trial)
                {
                    pos = G.newPos(new Vector2(80, 500));
                    DS.DrawTexte(batch, "Dungeon locked at level 5 (trial)", pos, Color.Black,0.5f);
                }
            }
            else if (menu.getPage() == 3)
            {
                // Page 3 shows only the image ILogo[2], with no text or buttons apart from the
                // back icon drawn at the end.
                DS.setRectangle(DS.ILogo[2]);
                DS.draw(batch, DS.ILogo[2], Vector2.Zero, Color.White, 1 / G.masterScale);
            }
            else if (menu.getPage() == 4)
            {
                // Credits page: a panel over the background, with each heading at x 60 and its
                // entry at x 100, 30 pixels lower.
                DS.setRectangle(DS.ILogo[1]);
                DS.draw(batch, DS.ILogo[1], Vector2.Zero, Color.White, 1 / G.masterScale);

                DS.setRectangle(DS.I600);
                DS.draw(batch, DS.I600, Vector2.Zero, Color.White, 1 / G.masterScale);

                DS.DrawTexte(batch, "Game designer, Programmer:", new Vector2(60, 60), Color.Black, 0.45f);
                DS.DrawTexte(batch, "Alex Martin", new Vector2(100, 90), Color.Black, 0.45f);

                DS.DrawTexte(batch, "Translator :", new Vector2(60, 130), Color.Black, 0.45f);
                DS.DrawTexte(batch, "Sam Porter", new Vector2(100, 160), Color.Black, 0.45f);

                DS.DrawTexte(batch, "Bought original audio and some graphics from :", new Vector2(60, 230), Color.Black, 0.45f);
                DS.DrawTexte(batch, "RPG Maker XP and VX", new Vector2(100, 260), Color.Black, 0.45f);

                DS.DrawTexte(batch, "Cover Art :", new Vector2(60, 300), Color.Black, 0.45f);
                DS.DrawTexte(batch, "Nova Sketch", new Vector2(100, 330), Color.Black, 0.45f);

                DS.DrawTexte(batch, "Other Graphics :", new Vector2(60, 370), Color.Black, 0.45f);
                DS.DrawTexte(batch, "Alex Martin", new Vector2(100, 400), Color.Black, 0.45f);

                DS.DrawTexte(batch, "Visit us at :", new Vector2(60, 470), Color.Black, 0.45f);
                DS.DrawTexte(batch, "http://www.game-studio.example", new Vector2(100, 500), Color.Black, 0.45f);
            }
            else if(menu.getPage() == 5)
            {
                DS.setRectangle(DS.ILogo[1]);
                // Here the background scale is also divided by viewportScale, unlike the other
                // menu pages.
                DS.draw(batch, DS.ILogo[1], Vector2.Zero, Color.White, 1 / G.masterScale/G.viewportScale);

                // Only the row of the cursor matters on this page; buttons stand in one column at
                // x 290, 125 pixels apart.
                for (int j = 0; j < menu.getButtonNb().Y; j++)
                {
                    Vector2 pos = new Vector2(290, 150 + j * 125);

                    DS.setRectangle(DS.IButton[0]);
                    DS.draw(batch, DS.IButton[0], new Vector2(pos.X-40,pos.Y), Color.White);

                    if (menu.getCurseur().Y == j)
                    {
                        DS.setRectangle(DS.IPerso[15], pas, 0, 3, 4);

                        DS.draw(batch, DS.IPerso[15], new Vector2(pos.X - 25, pos.Y - 5), Color.Cyan);

                        DS.DrawTexte(batch, menu.getTexte(j), new Vector2(pos.X + 15, pos.Y + 15), Color.Gold, 0.4f);
                    }
                    else
                    {
                        DS.DrawTexte(batch, menu.getTexte(j), new Vector2(pos.X + 15, pos.Y + 15), Color.Silver, 0.4f);
                    }
                }
                // Music and sound settings are read from the save manager on every frame. The
                // ON/OFF labels sit at x 410, level with rows 0 and 1 (y 160 and 285).
                bool music = G.getSaveManager().getMusic();
                bool sound = G.getSaveManager().getSound();

                String word;
                
                if(music)
                    word = "ON";
                else
                    word = "OFF";
                DS.DrawTexte(batch, word, new Vector2(410,160), Color.Silver, 0.5f);

                if(sound)
                    word = "ON";
                else
                    word = "OFF";
                DS.DrawTexte(batch, word, new Vector2(410,285), Color.Silver, 0.5f);
            }
            
            //dessin de la partie aide
             if (menu.getPage() == 7)
            {
                DS.setRectangle(DS.ILogo[0]);
                DS.draw(batch, DS.ILogo[1], Vector2.Zero, Color.White, 2 / G.masterScale/G.viewportScale);

                DS.setRectangle(DS.IOther[0]);
                DS.draw(batch, DS.IOther[menu.getCurseur().X], Vector2.Zero, Color.White, 1 / G.masterScale / G.viewportScale);

                DS.setRectangle(DS.ABXY,0,0,4,1);
                DS.draw(batch,DS.ABXY,new Vector2(660,520),Color.White,0.5f/G.masterScale);
                DS.DrawTexte(batch,"Next",new Vector2(580,525),Color.Black,0.5f);
            }


             // Every page except page 0 gets the ABXY cell-1 icon at (720, 520), the same place
             // the trial end screen uses for quitting.
             if (menu.getPage() != 0)
             {
                 DS.setRectangle(DS.ABXY, 1, 0, 4, 1);
                 DS.draw(batch, DS.ABXY, new Vector2(720, 520), Color.White, 0.5f / G.masterScale);
             }
        }

        /// <summary>
        /// permet de dessiner le le logo et le clin d'oeil pour passer du temsp sur la partie menu
        /// </summary>
        /// <param name="batch">SpriteBatch a utiliser pour le dessin</param>
        internal void DrawLogo(SpriteBatch batch)
        {
            // The screen depends on G.secondes. Below -1, the first logo is drawn at double scale.
            // From -1 up to 0, the second logo is drawn with the title. From 0 on, a "Press"
            // prompt and button icon are added. For example, -2 gives the first logo and -1 gives
            // the second.
            if (G.secondes < -1)
            {
                DS.setRectangle(DS.ILogo[0]);
                DS.draw(batch, DS.ILogo[0], Vector2.Zero, Color.White, 2 / G.masterScale);
            }
            else if (G.secondes < 0)
            {
                DS.setRectangle(DS.ILogo[1]);
                DS.draw(batch, DS.ILogo[1], Vector2.Zero, Color.White, 1 / G.masterScale);
                DS.DrawTexte(batch, "Dungeon Tales", new Vector2(150, 460), Color.Black, 1f);
            }
            else
            {
                DS.setRectangle(DS.ILogo[1]);
                DS.draw(batch, DS.ILogo[1], Vector2.Zero, Color.White, 1 / G.masterScale);
                DS.DrawTexte(batch, "Press", new Vector2(300, 140), Color.Black, 1f);
                DS.setRectangle(DS.ABXY, 0, 0, 4, 1);
                DS.draw(batch, DS.ABXY, new Vector2(370, 220), Color.White, 0.75f / G.masterScale);
                DS.DrawTexte(batch, "Dungeon Tales", new Vector2(150, 460), Color.Black, 1f);
            }
        }

        /// <summary>
        /// affiche la fin de la partie et le résultat pour la version d'essaie
        /// </summary>
        /// <param name="batch">SpriteBatch a utiliser pour le dessin</param>
        internal void drawBuy(SpriteBatch batch)
        {
            DS.setRectangle(DS.ILogo[1]);
            DS.draw(batch, DS.ILogo[1], Vector2.Zero, Color.White, 1 / G.masterScale);

            // Base text scale for this screen. The title and the panel use twice this value, and
            // the body lines use it as it is.
            float scale = 0.5f / G.masterScale / G.viewportScale;

            DS.setRectangle(DS.I600);
            DS.draw(batch, DS.I600, Vector2.Zero, Color.White, scale * 2);

            DS.DrawTexte(batch, "Dungeon Tales", new Vector2(220,70), Color.Black, scale*2);
            DS.DrawTexte(batch, "This is the end of the trial.", new Vector2(80, 140), Color.Black, scale);
            DS.DrawTexte(batch, "Want more?", new Vector2(80, 170), Color.Black, scale);
            DS.DrawTexte(batch, "Purchase the full game to discover 24 intense levels", new Vector2(80, 250), Color.Black, scale);
            DS.DrawTexte(batch, "and pit your might against the Dungeon Defendor", new Vector2(80, 280), Color.Black, scale);
            DS.DrawTexte(batch, "with up to 4 player simultanious Co-op.", new Vector2(80, 310), Color.Black, scale);
            DS.DrawTexte(batch, "Uncover nefarious plots, battle ferocious enemies,", new Vector2(80, 390), Color.Black, scale);
            DS.DrawTexte(batch, "and save the peasants!", new Vector2(80, 420), Color.Black, scale);
            DS.DrawTexte(batch, "Only true heros need apply.", new Vector2(80, 450), Color.Black, scale);

            // Two prompts: ABXY cell 0 for buying on the left, and cell 1 for quitting on the
            // right at (720, 520).
            DS.setRectangle(DS.ABXY, 0, 0, 4, 1);
            DS.draw(batch, DS.ABXY, new Vector2(320, 520), Color.White, 0.5f / G.masterScale);
            DS.DrawTexte(batch, "Buy game", new Vector2(160, 520), Color.Black, 0.5f);

            DS.setRectangle(DS.ABXY, 1, 0, 4, 1);
            DS.draw(batch, DS.ABXY, new Vector2(720, 520), Color.White, 0.5f / G.masterScale);
            DS.DrawTexte(batch, "Quit Game", new Vector2(520, 520), Color.Black, 0.5f);
        }

    }
}
