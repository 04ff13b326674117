/*
 * Turns the state of four gamepads into game and menu actions. Each poll reads a fresh state into
 * padNew for every player, dispatches it to the menu, in-game or join handler, and then copies it
 * into padOld, so the press helpers can tell a held control from one that just went down. The
 * handlers name controls by strings such as "A" or "Up". A direction counts as pressed through
 * either the D-pad or the left stick beyond a 0.2 dead zone. Menu choices set flags on the shared
 * objects and start play through launchGame, while checkBought is a separate poll loop with its
 * own two actions.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Diplomatie
{
    class GameControl
    {
        Game1 G;
        Data D;

        /// <summary>
        /// Previous poll's state per player, indexed 0 to 3 like playerNum; compared with padNew to
        /// detect presses that start this poll.
        /// </summary>
        public GamePadState[] padOld;
        public GamePadState[] padNew;
        public PlayerIndex[] playerNum;
        
        // constructeur
        
        public GameControl(Game1 G, Data D)
        {
            this.G = G;
            this.D = D;
            
            // Slot i maps to controller i+1, so every per-player array in the class uses indexes 0
            // to 3.
            playerNum = new PlayerIndex[4];
            playerNum[0] = PlayerIndex.One;
            playerNum[1] = PlayerIndex.Two;
            playerNum[2] = PlayerIndex.Three;
            playerNum[3] = PlayerIndex.Four;

            padOld = new GamePadState[4];
            padNew = new GamePadState[4];

            // Both snapshots start equal, so a button already held at start-up is not reported as
            // a new press on the first poll.
            for (int i = 0; i < 4; i++) {
                padOld[i] = GamePad.GetState(playerNum[i]);
                padNew[i] = GamePad.GetState(playerNum[i]);
            }
        }

        /* Check appuie bouton */
        
        internal void checkButton()
        {
            // Players are handled in order 0 to 3 within one poll, so if two press the same menu
            // button in one frame, each press acts in turn on the shared menu.
            for (int i = 0; i < 4; i++) {
                padNew[i] = GamePad.GetState(playerNum[i]);
                // Only one handler runs per player: the menu wins over play, and the join check
                // runs only for players not yet playing while the friend flag is set.
                if (G.inMenu) {
		            checkMenuPress(i);
                }
                else if (D.playing[i])
                    checkGamePress(i);
                else if (D.friend)
					checkJoinGame(i);
                // Saving the state after the handler runs is what makes the next poll see this
                // frame's buttons as already held.
                padOld[i] = padNew[i];
            }
        }
        
        /* Vérifier si le boutton vient juste d'être appuyé */

        private bool checkNewPress(int player, string s)
        {
            // Returns true when the named control went from released to pressed since the last
            // poll; names it does not test, such as "back", "LT" or "RT", give false.
            bool button = false;
            bool stick = false;

              /* Vérifier le stick */

            int testStickY = checkNewStick(padNew[player].ThumbSticks.Left.Y, padOld[player].ThumbSticks.Left.Y);
            // Stick results are edge-based too: X moving from 0.1 to -0.6 gives 1, which counts as
            // a new "Left", while -0.5 to -0.9 gives 0.
            int testStickX = checkNewStick(padNew[player].ThumbSticks.Left.X, padOld[player].ThumbSticks.Left.X);

            /* Vérifier le bouton en fonction de la direction du stick */

            if (s.CompareTo("start") == 0)
                button = checkNewPress(padNew[player].Buttons.Start, padOld[player].Buttons.Start);
            if (s.CompareTo("Left") == 0)
            {
                // The stick helpers return 1 for a negative axis, so a stick pushed left (negative
                // X) matches "Left"; on the Y axis positive is up, so -1 matches "Up".
                if (testStickX == 1)
                    stick = true;
                button = checkNewPress(padNew[player].DPad.Left, padOld[player].DPad.Left);
            }
            if (s.CompareTo("Right") == 0)
            {
                if (testStickX == -1)
                    stick = true;
                button = checkNewPress(padNew[player].DPad.Right, padOld[player].DPad.Right);
            }
            if (s.CompareTo("Up") == 0)
            {
                if (testStickY == -1)
                    stick = true;
                button = checkNewPress(padNew[player].DPad.Up, padOld[player].DPad.Up);
            }
            if (s.CompareTo("Down") == 0)
            {
                if (testStickY == 1)
                    stick = true;
                button = checkNewPress(padNew[player].DPad.Down, padOld[player].DPad.Down);
            }
            if (s.CompareTo("LB") == 0)
                button = checkNewPress(padNew[player].Buttons.LeftShoulder, padOld[player].Buttons.LeftShoulder);
            if (s.CompareTo("RB") == 0)
                button = checkNewPress(padNew[player].Buttons.RightShoulder, padOld[player].Buttons.RightShoulder);
            if (s.CompareTo("A") == 0)
                button = checkNewPress(padNew[player].Buttons.A, padOld[player].Buttons.A);
            if (s.CompareTo("B") == 0)
                button = checkNewPress(padNew[player].Buttons.B, padOld[player].Buttons.B);
            if (s.CompareTo("X") == 0)
                button = checkNewPress(padNew[player].Buttons.X, padOld[player].Buttons.X);
            if (s.CompareTo("Y") == 0)
                button = checkNewPress(padNew[player].Buttons.Y, padOld[player].Buttons.Y);

            // The stick and the D-pad are alternatives; either one alone is enough.
            if (button || stick)
            {
                return true;
            }

            return false;
        }

        /* Vérifier si le bouton est appuyé */
        
        private bool checkPress(int player, string s)
        {
            // Level-triggered twin of checkNewPress: true on every poll while the control is held,
            // used for movement, attacks and the back button; it also reads "back", "LT" and "RT".
            bool button = false;
            bool stick = false;

              /* Vérifier le stick */

            int testStickY = checkStick(padNew[player].ThumbSticks.Left.Y);
            int testStickX = checkStick(padNew[player].ThumbSticks.Left.X);

            /* Vérifier le bouton en fonction de la direction du stick */
            
            if (s.CompareTo("start") == 0)
                button = checkPress(padNew[player].Buttons.Start);
            if (s.CompareTo("back") == 0)
                button = checkPress(padNew[player].Buttons.Back);
            if (s.CompareTo("Left") == 0)
            {
                if (testStickX == 1)
                    stick = true;
                button = checkPress(padNew[player].DPad.Left);
            }
            if (s.CompareTo("Right") == 0)
            {
                if (testStickX == -1)
                    stick = true;
                button = checkPress(padNew[player].DPad.Right);
            }
            if (s.CompareTo("Up") == 0)
            {
                if (testStickY == -1)
                    stick = true;
                button = checkPress(padNew[player].DPad.Up);
            }
            if (s.CompareTo("Down") == 0)
            {
                if (testStickY == 1)
                    stick = true;
                button = checkPress(padNew[player].DPad.Down);
            }
            if (s.CompareTo("A") == 0)
                button = checkPress(padNew[player].Buttons.A);
            if (s.CompareTo("B") == 0)
                button = checkPress(padNew[player].Buttons.B);
            if (s.CompareTo("X") == 0)
                button = checkPress(padNew[player].Buttons.X);
            if (s.CompareTo("Y") == 0)
                button = checkPress(padNew[player].Buttons.Y);
            if (s.CompareTo("LB") == 0)
                button = checkPress(padNew[player].Buttons.LeftShoulder);
            if (s.CompareTo("RB") == 0)
                button = checkPress(padNew[player].Buttons.RightShoulder);
            // Any non-zero trigger value counts as pressed, with no dead zone.
            if (s.CompareTo("LT") == 0)
                button = (padNew[player].Triggers.Left != 0);
            if (s.CompareTo("RT") == 0)
                button = (padNew[player].Triggers.Right != 0);

            if (button || stick)
            {
                return true;
            }

            return false;
        }

        /* Vérifie le stick */

        private int checkStick(float stateNew)
        {
            // The dead zone is exclusive: exactly 0.2 or -0.2 returns 0, while 0.3 returns -1 and
            // -0.3 returns 1, the sign inverted from the axis.
            if (stateNew < -0.2 || stateNew > 0.2)
            {
                if (stateNew > 0.0f)
                {
                    return -1;
                }
                else if (stateNew < 0.0f)
                {
                    return 1;
                }
            }

            return 0;
        }

        /* Vérifie si le stick vient juste d'être bougé */

        private int checkNewStick(float stateNew, float stateOld)
        {
            // Returns a direction only when the axis leaves the dead zone this poll; the old value
            // must lie strictly between -0.2 and 0.2, so old 0.2 followed by new 0.5 still gives
            // 0.
            if (stateNew < -0.2 || stateNew > 0.2)
            {
                if (stateOld < 0.2 && stateOld > -0.2)
                {
                    if (stateNew > 0.0f)
                    {
                        return -1;
                    }
                    else if (stateNew < 0.0f)
                    {
                        return 1;
                    }
                }
            }

            return 0;
        }
        
        /* Vérifier si le bouton vient juste d'être appuyé */
        
        private bool checkNewPress(ButtonState stateNew, ButtonState stateOld)
        {
            // A button already pressed on the previous poll gives false, so holding it fires once.
            if (stateNew == ButtonState.Pressed && stateOld == ButtonState.Released)
            {
                return true;
            }
            
            return false;
        }
        
        private bool checkPress(ButtonState stateNew) {
            	
            if (stateNew == ButtonState.Pressed) {
            	
            	return true;
            }
            
            return false;
        }

        /* Démarrer le jeu */
        
        private void launchGame()
        {
            // The menu flag is cleared before setViewPortSize runs.
            G.pause = false;
            G.inMenu = false;

            G.setViewPortSize();

            // A random map picks a number from 0 to 23 and resets difficulty, score and god mode;
            // otherwise map 4 is loaded.
            if (D.randomMap)
            {

                D.mapNum = D.getRandom().Next(24);
                
                D.difficulty = 0;
                D.score = 0;
                G.godMode = false;
            }
            else
            {
                D.mapNum = 4;
            }

            // mapNum must be set before this call, and the random-map steps below act on the
            // loaded map.
            D.loadMap(G.Content);

            /* Rajouter des monstres en fonction de la difficulté */
            if (D.randomMap)
            {
                D.getMap().deleteLock();
                D.addRandomMonster();
            }
            // Play begins in the paused state with the seconds counter reset to zero.
            G.pause = true;
            G.secondes = 0;
            
        }
        
        internal void setVibration(int player, float val)
        {
            // The same strength goes to both motors of that player's controller.
            GamePad.SetVibration(playerNum[player], val, val);
        }
        
        /* Vérifier les touches dans le menu */
        
		internal void checkMenuPress(int player) {
			// The cursor is a grid point whose X and Y stay between 0 and getButtonNb minus one;
			// each move is checked against those bounds before it is made.
			Menu M = G.getMenu();
			
			// Until the menu is started, only A is read, and only while the seconds counter is not
			// negative.
			if (G.isStarted()) {
				
				if (M.getCurseur().Y < M.getButtonNb().Y - 1 && checkNewPress(player, "Down")) {
					M.moveCurseurY(1);
				}
				if (M.getCurseur().Y > 0 && checkNewPress(player, "Up")) {
					M.moveCurseurY(-1);
				}
				if (M.getCurseur().X < M.getButtonNb().X - 1 && checkNewPress(player, "Right")) {
					M.moveCurseurX(1);
				}
				if (M.getCurseur().X > 0 && checkNewPress(player, "Left")) {
					M.moveCurseurX(-1);
				}
				
				// On page 0 the cursor cell chooses the action: (0,0) opens page 1, (0,1) starts a
				// random map, (0,2) quits, and column 1 opens pages 5, 4 and 7 from top to bottom.
				if (M.getPage() == 0) {
					if (G.trial && checkNewPress(player, "X")) {
						G.launchMarket(player);
					}
					if (checkNewPress(player, "A")) {
						if (M.getCurseur().X == 0 && M.getCurseur().Y == 0)
							M.setPage(1);
						else if (M.getCurseur().X == 0 && M.getCurseur().Y == 1) {
			                // The flags are set before launchGame, which reads randomMap to choose
			                // the map and the monster setup.
			                D.mapNum = -1;
			                D.firstLoad = true;
			                D.playing[player] = true;
			                D.firstHero = player;
			                D.randomMap = true;
			                launchGame();
						}
						else if (M.getCurseur().X == 0 && M.getCurseur().Y == 2) {
							G.Exit();
						}
						else if (M.getCurseur().X == 1 && M.getCurseur().Y == 0) {
							M.setPage(5);
						}
						else if (M.getCurseur().X == 1 && M.getCurseur().Y == 1) {
							M.setPage(4);
						}
						else if (M.getCurseur().X == 1 && M.getCurseur().Y == 2) {
							M.setPage(7);
                        }
					}
				}
				else if (M.getPage() == 1) {
					if (checkNewPress(player, "A")) {
						if (M.getCurseur().Y == 0) {
                            // Row 0 starts map 4 as a new game with no save loaded.
                            D.mapNum = 4;
			                D.firstLoad = true;
			                D.playing[player] = true;
			                D.firstHero = player;
			                D.randomMap = false;
			                launchGame();
						}
						if (M.getCurseur().Y == 1) {
							// Without a storage device the first A only searches for one; a later
							// A can then load.
							if (G.getSaveManager().device == null) {
								G.searchDevice();
							}
							else if (G.getSaveManager().saveOK()) {
								// The loading flag stays set across launchGame, charger and
								// loadHero, and is cleared only after the hero is loaded from the
								// save.
								D.loading = true;
								D.playing[player] = true;
				                D.firstHero = player;
				                D.randomMap = false;
				                launchGame();
								G.getSaveManager().charger();
								D.loadHero();
								D.loading = false;
                                // Adds the life of the heroes indexed 0 to 3; a total of 0 sends
                                // the player back to page 1 of the menu instead of starting play.
                                int k = 0;
                                for (int j = 0; j < 4; j++)
                                    k += D.getPerso().getLife(j);
                                if (k == 0)
                                {
                                    G.inMenu = true;
                                    M.setPage(1);
                                }
							}
						}
					}
				}
				else if (M.getPage() == 5) {
					if (checkNewPress(player, "A")) {
						if (M.getCurseur().Y == 0) {
							// The music setting is flipped first and then read back, so music
							// starts or stops to match the new setting at once.
							G.getSaveManager().inverseMusic();
							if (G.getSaveManager().getMusic()) {
								D.getSoundManager().chooseMusic();
							}
							else {
								D.getSoundManager().stopMusic();
							}
						}
						if (M.getCurseur().Y == 1) {
							G.getSaveManager().inverseSound();
						}
						if (M.getCurseur().Y == 2) {
							G.searchDevice();
						}
					}
					// Page 5 handles B itself, which is why it is missing from the shared B check
					// below.
					if (checkNewPress(player, "B")) {
						M.setPage(0);
					}
				}
				else if (M.getPage() == 6) {
					if (checkNewPress(player, "A")) {
						// A steps the cursor right through the page's columns and, on the last
						// one, returns to page 0.
						if (M.getCurseur().X < M.getButtonNb().X - 1) {
							M.moveCurseurX(1);
						}
						else {
							M.setPage(0);
						}
					}
				}
				else if (M.getPage() == 7) {
					if (checkNewPress(player, "A")) {
						if (M.getCurseur().X < M.getButtonNb().X - 1) {
							M.moveCurseurX(1);
						}
						else {
							M.setPage(0);
						}
					}
				}
				
				// The page is read again here, so a page set earlier in this call is the one
				// checked.
				if (M.getPage() == 1 || M.getPage() == 2 || M.getPage() == 3 || M.getPage() == 4 || M.getPage() == 6 || M.getPage() == 7) {
					if (checkNewPress(player, "B")) {
						// Leaving page 3 restarts music.
						if (M.getPage() == 3)
							D.getSoundManager().chooseMusic();
						M.setPage(0);
					}
				}
				
			}
			else {
				// The first A searches for a device, sets the player as playing, marks the menu as
				// started and starts music.
				if (checkNewPress(player, "A") && G.secondes >= 0) {
					G.searchDevice();
					D.playing[player] = true;

					G.setStarted(true);

					D.getSoundManager().chooseMusic();
				}
			}
			
		}
		
		private void checkJoinGame(int player)
		{
			// nextAlly(player, -1) must return true before the player joins; if it does not,
			// nothing changes and start can be pressed again.
			if (checkNewPress(player, "start"))
			{
				if (D.nextAlly(player, -1))
				{
					D.friend = false;
					D.playing[player] = true;
					D.getIA().reset(D.actualHero[player]);
					// Clearing the friend flag stops other waiting players from joining until it
					// is set again.
					D.dialogue = 45;
					D.getMapInfo().lastEvent = 0;
					D.dialoguePerso = -1;
				}
			}
		}
		
		/* Vérifie les touches dans le jeu */
		
		private void checkGamePress(int player) {
			
			int hero = D.actualHero[player];
			// A player with hero -1 has no character and goes straight to the pause checks below.
			if (hero != -1) {
				// Movement and actions run only when no dialogue, transition or chapter animation
				// is active, each marked by -1.
				if (D.dialogue == -1 && D.transition == -1 && D.chapterAnim == -1) {
					int wait = D.getPerso().getWait(hero);
					int waitMax = D.getPerso().getWaitMax(hero);
					bool distAttack = D.getPerso().getDistAttack(hero);
					
					// Ranged heroes can move at any time, others only once their wait has reached
					// its maximum.
					if (distAttack || wait >= waitMax) {
						
                        float testX = padNew[player].ThumbSticks.Left.X;
                        if (testX < 0)
                            testX = -testX;
                        float testY = padNew[player].ThumbSticks.Left.Y;
                        if (testY < 0)
                            testY = -testY;
                        
                        // The order of the four checks depends on which stick axis is larger: for
                        // (0.8, 0.3) X wins, so Up is checked before Right, both can move the hero
                        // in the same poll, and the dominant axis goes last.
                        if (testX >= testY)
                        {
		                    if (checkPress(player, "Up"))
								D.moveHero(player, new Point(0, -1));
							if (checkPress(player, "Down"))
		                    	D.moveHero(player, new Point(0, 1));
		                    if (checkPress(player, "Right"))
		                    	D.moveHero(player, new Point(1, 0));
		                    if (checkPress(player, "Left"))
		                    	D.moveHero(player, new Point(-1, 0));
                        }
                        else
                        {
		                    if (checkPress(player, "Right"))
		                    	D.moveHero(player, new Point(1, 0));
		                    if (checkPress(player, "Left"))
		                    	D.moveHero(player, new Point(-1, 0));
		                    if (checkPress(player, "Up"))
								D.moveHero(player, new Point(0, -1));
							if (checkPress(player, "Down"))
		                    	D.moveHero(player, new Point(0, 1));
                        }


                        // The trigger check is edge-based, so holding A fires it once.
                        if (checkNewPress(player, "A"))
							D.CheckATrigger(player);

					}
					
					
					// Holding X attacks whenever the wait is full, ranged or not; either attack is
					// followed by setWait(hero), and the next attack again needs wait to reach
					// waitMax.
					if (checkPress(player, "X") && wait >= waitMax) {

                            if (distAttack)
                                D.addBullet(D.actualHero[player]);
                            else
                                D.checkLock(player);
						D.getPerso().setWait(hero);
					}

					// Hero switching runs only while unpaused; during a pause the same shoulder
					// buttons toggle god mode instead.
					if (!G.pause)
					{
						if (checkNewPress(player, "RB"))
						{
							// The first hero's player cycles heroes with nextHero, other players
							// cycle allies with nextAlly, +1 for RB and -1 for LB.
							if (player == D.firstHero)
							{
								D.nextHero(1);
							}
							else
							{
								D.nextAlly(player, 1);
							}
						}

						if (checkNewPress(player, "LB"))
						{
							if (player == D.firstHero)
							{
								D.nextHero(-1);
							}
							else
							{
								D.nextAlly(player, -1);
							}
						}
					}
						
				}
				else if (D.dialogue != -1 && D.transition == -1) {
					if (checkNewPress(player, "A")) {
						D.continueDialogue();
					}
				}
				else if (D.chapterAnim != -1) {
					if (checkNewPress(player, "A")) {
						D.avanceChapter();
					}
				}
			}
			// The pause flag is shared, so start from any player pauses the whole game, and A from
			// any player resumes it.
			if (checkNewPress(player, "start")) {
				G.pause = true;
			}
            if (G.pause)
            {
                // Pressing both shoulders in one poll toggles god mode once, since the second test
                // is skipped; on random maps it has no effect.
                if (checkNewPress(player, "LB") || checkNewPress(player, "RB"))
                {
                    if (!D.randomMap)
                        G.godMode = !G.godMode;
                }
                if (checkNewPress(player, "A")) {
                    G.pause = false;
                }
                // back is level-triggered, so holding it acts on the first paused poll.
                if (checkPress(player, "back")) {

                    D.friend = false;
                    
                    // If the first hero's player leaves, the AI, dialogue and menu are reset and
                    // every player stops playing; any other player only drops out alone and the
                    // game unpauses.
                    if (player == D.firstHero) {

                        D.getIA().reset();
                        D.dialoguePage = 0;
                        D.dialogue = -1;

                        G.inMenu = true;
                        D.getSoundManager().chooseMusic();
                        G.setViewPortSize();
                        G.getMenu().setPage(0);
                        G.pause = false;
                        D.randomMap = false;
                        for (int i = 0; i < 4; i++) {
                            D.playing[i] = false;
                        }
                    }
                    else
                    {
                        D.playing[player] = false;
                        D.actualHero[player] = -1;
                        G.pause = false;
                    }
                }
            }
		}
		
		/// <summary>
		/// Its own poll loop with held-button tests: A calls launchMarket for that player on every
		/// poll while held, and B exits the game.
		/// </summary>
		internal void checkBought() {
			for (int i = 0; i < 4; i++) {
				padNew[i] = GamePad.GetState(playerNum[i]);
				
				if (checkPress(i, "A")) {
					G.launchMarket(i);
				}
				if (checkPress(i, "B")) {
					G.Exit();
				}
                
				padOld[i] = padNew[i];
			}
		}
    }
}
