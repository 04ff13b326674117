/*
 * Draws the characters inside the window range given by WindowManager. The first pass looks up
 * each cell's occupant and draws its sprite, alert marker, life bar and damage numbers. Types
 * below 16 go through drawPNJ at scale 1, the others through drawMonster with a scale based on
 * level. A second pass draws melee attack effects, so they lie on top of every sprite.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Diplomatie
{
	class PersoDraw
	{
		private Game1 G;
		private Data D;
		private WindowManager WM;
		private Personnage perso;
		private DrawSlave DS;
		public PersoDraw(Game1 G, Data D, DrawSlave DS)
		{
			this.G = G;
			this.D = D;
			this.DS = DS;
			WM = D.getWindowManager(); 
			perso = D.getPerso();
		}

		internal void highDraw(SpriteBatch batch)
		{
			Point start = WM.getStartCase();
			Point end = WM.getEndCase();
			Point pStart = WM.getStart();
			for (int i = start.X; i < end.X; i++) {
				for (int j = start.Y; j < end.Y; j++) {
					if (D.getMap().inBorder (new Point(i, j))) {
						int persoNum = D.getMap().getPerso (new Point(i, j));
						if (persoNum != -1) {
							Point pos = D.getPerso().getPos(persoNum);
							int type = D.getPerso().getType(persoNum);
							Vector2 realPos = new Vector2();
							realPos.X = pos.X - pStart.X;
							realPos.Y = pos.Y - pStart.Y;
							if (type < 16) {
								drawPNJ (batch, persoNum, realPos, type, 1);
								drawEnnemyFound(batch, persoNum, realPos, type, 1);
								drawLife(batch, persoNum, realPos, 1);
							} else {
								// Scale grows with level: level 0 gives 0.75, level 10 gives 1.5.
								// Type 22 then shrinks it to 1.125 and type 18 grows it to 1.875.
								float scale = (D.getPerso().getLevel(persoNum)/10.0f+1)*0.75f;
								if (type == 22) {
									scale = 0.75f*scale;
								}
								if (type == 18) {
									scale = 1.25f*scale;
								}
								drawMonster (batch, persoNum, realPos, type, scale);
								drawEnnemyFound(batch, persoNum, realPos, type, scale);
								drawLife(batch, persoNum, realPos, scale);
							}
							drawDegats (batch, persoNum, realPos);
						}
					}
				}
			}
			// Drawn after the first loop so effects are not covered by sprites of later cells.
			for (int i = start.X; i < end.X; i++) {
				for (int j = start.Y; j < end.Y; j++) {
					if (D.getMap().inBorder (new Point(i, j))) {
						int persoNum = D.getMap().getPerso (new Point(i, j));
						if (persoNum != -1) {
							int wait = D.getPerso().getWait(persoNum);
							int type = D.getPerso().getType(persoNum);
							bool isDistAttack = D.getPerso().getDistAttack(persoNum);
							if (!isDistAttack && wait < 20)
							{
								// Plays only while wait is under 20; wait/5 picks frame 0 to 3 of
								// a 5-column strip, e.g. wait 12 gives frame 2.
								DS.setRectangle(DS.IAttack[0], wait/5, 0, 5, 1);
								Vector2 target = getCible(persoNum);
								int attackType = D.getTypeAttaqueCorps(type);
								DS.draw(batch, DS.IAttack[attackType], target, Color.White, 0.25f, 0);
							}
						}
					}
				}
			}
		}

		private void drawDegats(SpriteBatch batch, int numP, Vector2 pos)
		{
			// Eight damage slots per character; a slot is shown only when its Y is 0 or more.
			for (int j = 0; j < 8; j++) {
				Point result = D.getPerso().getDegats(numP, j);
				if (result.Y >= 0) {
					// Y lifts the text: Y 40 puts it 13 pixels above pos, Y 0 puts it 53 above.
					Vector2 posResult = new Vector2(pos.X-6, pos.Y-13-(40-result.Y));
					// Positive values are red; zero and negative values are shown negated in
					// green.
					if (result.X > 0) {
						DS.DrawTexte(batch, ""+result.X, posResult, Color.Red, 0.35f);
					} else {
						DS.DrawTexte(batch, ""+(-1*result.X), posResult, Color.Green, 0.35f);
					}
				}
			}
		}
		
		private void drawEnnemyFound(SpriteBatch batch, int persoNum, Vector2 pos, int type, float scale)
		{
			int camp = D.getPerso().getCamp(persoNum);
			if (camp == 2)
			{
				Point posA;
				posA.X = (int) (DS.IPerso[type].Width*scale/3);
				posA.Y = (int) (DS.IPerso[type].Height*scale/4);
				pos.X = pos.X - 16*scale;
				pos.Y = pos.Y-(posA.Y*0.8f+32*scale);
				if (D.getPerso ().getEnnemyFound(persoNum) > 0)
				{
					// The found value times 8, truncated, picks one of 8 frames; 0.5 gives frame
					// 4.
					int frame = (int)(D.getPerso().getEnnemyFound(persoNum)*8);
					DS.setRectangle(DS.IExcl, frame, 0, 8, 1);
					DS.draw(batch, DS.IExcl, pos, Color.White, scale, 0);
				}
			}
		}

		/// <summary>
		/// Types 2 and 6 target their own cell, the others the neighbour in their facing direction.
		/// The result is shifted back a quarter cell and moved by the window start into screen
		/// coordinates.
		/// </summary>
		private Vector2 getCible(int persoNum)
		{
			Point posWM = WM.getStart();
			Vector2 target;
			int type = D.getPerso().getType(persoNum);
			if (type == 2 || type == 6)
			{
				Point posP = D.getPerso().getCasePos(persoNum);
				target = new Vector2(posP.X*G.caseSize.X-G.caseSize.X/4, posP.Y*G.caseSize.Y-G.caseSize.Y/4);
			} else {
				int dir = D.getPerso().getDirection(persoNum);
				Point posP = D.getPerso().getCasePos(persoNum);
				Point voisin = D.getMap().getVoisin(posP, dir);
				target = new Vector2(voisin.X*G.caseSize.X-G.caseSize.X/4, voisin.Y*G.caseSize.Y-G.caseSize.Y/4);
			}
			target.X = target.X-posWM.X;
			target.Y = target.Y-posWM.Y;
			return target;
		}

		private void drawLife(SpriteBatch batch, int persoNum, Vector2 pos, float scale)
		{
			int type = D.getPerso().getType(persoNum);
			pos.X = pos.X-scale*G.caseSize.X/2;
			pos.Y = pos.Y-scale*DS.IPerso[type].Height/4;
			int actLife = D.getPerso().getLife(persoNum);
			int maxLife = D.getPerso().getMaxLife(persoNum);
			// Shown for played characters, or for those that are hurt but still alive.
			if (D.played(persoNum) || (actLife != maxLife && actLife >0))
			{
				// Bar width in 2-pixel steps: 50 of 100 life gives 11 steps.
				int width = 23*actLife/maxLife;
				DS.setRectangle(DS.ILife);
				DS.draw(batch, DS.ILife, pos, Color.White, 0.4f, 0);
				DS.setRectangle(DS.IPixel);
				for (int i = 0; i < width; i++) {
					if (!D.played(persoNum))
						DS.draw(batch, DS.IPixel, new Vector2(pos.X+i*2+1, pos.Y+1), Color.Green, 0.25f, 0);
					else
						DS.draw (batch, DS.IPixel, new Vector2(pos.X+i*2+1, pos.Y+1), Color.CornflowerBlue, 0.25f, 0); 
				}
			}
		}

		public void drawPNJ(SpriteBatch batch, int persoNum, Vector2 pos, int type, float scale)
		{
			Color color;
			Point posA;
			posA.X = DS.IPerso[type].Width/3;
			posA.Y = DS.IPerso[type].Height/4;
			Vector2 posF;
			int dir = D.getPerso().getDirection(persoNum);
			posF = new Vector2(pos.X, pos.Y);
			posF.X = posF.X - posA.X/2;
			posF.Y = posF.Y - posA.Y;
			// A step value of 3 reuses frame 1.
			int pas = D.pas;
			if (pas == 3)
				pas = 1;
			int camp = D.getPerso().getCamp(persoNum);
			// Characters of camp -1, and camp 0 characters on map 0 that are not the first
			// player's hero, stay on the standing frame 0.
			if (D.actualHero[D.firstHero] != persoNum && camp == 0 && D.mapNum == 0)
				pas = 0;
			else if (camp == -1)
				pas = 0;
			if (persoNum < 4)
			{
				DS.setRectangle(DS.IAura);
				// Only indexes below 4 that an active player controls get an aura in that player's
				// color.
				int player = getPersoPlayer (persoNum);
				if (player != -1) {
					color = getPlayerColor(player);
					DS.draw(batch, DS.IAura, posF, color, scale, 0);
				}
			}
			// Sheets are 3 columns (step) by 4 rows (direction). IPerso[15] is drawn under the
			// sprite with the same rectangle, tinted by camp.
			DS.setRectangle(DS.IPerso[type], pas, dir, 3, 4);
			color = getColor(D.getPerso().getCamp(persoNum));
			DS.draw(batch, DS.IPerso[15], posF, color, scale, 0);
			DS.draw(batch, DS.IPerso[type], posF, Color.White, scale, 0);
		}

		private int getPersoPlayer(int persoNum)
		{
			int numero = -1;
			for (int i = 0; i < 4; i++)
			{
				// No break, so when several players match, the last one wins.
				if ((D.actualHero[i] == persoNum) && D.playing[i])
				{
					numero = i;
				}
			}
			return numero;
		}

		private Color getPlayerColor(int player)
		{
			if (player == 0)
			{
				return Color.Yellow;
			}
			else if (player == 1)
			{
				return Color.Blue;
			}
			else if (player == 2)
			{
				return Color.Green;
			}
			else if (player == 3)
			{
				return Color.Red;
			}
			return Color.White;
		}

		private void drawMonster(SpriteBatch batch, int persoNum, Vector2 pos, int type, float scale)
		{
			Point posA;
			// The frame size is scaled, so the sprite is shifted left by half a frame and up by a
			// full frame from pos.
			posA.X = (int) (DS.IPerso[type].Width*scale/3.0f);
			posA.Y = (int) (DS.IPerso[type].Height*scale/4.0f);
			pos.X = pos.X - posA.X/2;
			pos.Y = pos.Y - posA.Y;
			int pas = D.pas;
			if (pas == 3)
				pas = 1;
			int dir = D.getPerso().getDirection(persoNum);
				DS.setRectangle(DS.IPerso[type], pas, dir, 3, 4);
				DS.draw (batch, DS.IPerso[type], pos, Color.White, scale, 0); 
		}

		private Color getColor(int camp)
		{
			if (camp == 0)
				return Color.Cyan;
			if (camp == 1)
				return Color.LightGreen;
			if (camp == 2)
				return Color.Salmon;
			return Color.White;
		}
	}
}
