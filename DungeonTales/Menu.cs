/*
 * Holds the menu state: the current page, a cursor point and a grid of labels indexed by page and
 * slot. setPage resets the cursor and sets how many buttons the page has on each axis.
 */
using System;
using Microsoft.Xna.Framework;
namespace Diplomatie
{
	class Menu
	{
		private Game1 G;
		private Point curseur;
		private int page;
		private Point buttonNb;
		/// <summary>
		/// 8 by 8 grid; only pages 0, 1 and 5 have labels, and the other slots stay null.
		/// </summary>
		string [,] texte;
		Data D;
		public Menu(Game1 G, Data D)
		{
			this.G = G;
			this.D = D;
			curseur = new Point(0, 0);
			texte = new String[8, 8];
			texte[0, 0] = "Story";
			texte[0, 1] = "Random";
			texte[0, 2] = "Quit";
			texte[0, 3] = "Options";
			texte[0, 4] = "Credits";
			texte[0, 5] = "Mitevel";
			texte[1, 0] = "New game";
			texte[1, 1] = "Load game ";
			texte[5, 0] = "Music :";
			texte[5, 1] = "Sound :";
			texte[5, 2] = "Storage :";
			setPage(0);
		}
		/// <summary>
		/// For pages other than 0, 1, 5 and 7, buttonNb keeps its previous value.
		/// </summary>
		internal void setPage(int page)
		{
			setCurseur(new Point(0, 0));
			this.page = page;
			if (page == 0) {
				buttonNb.X = 2;
				buttonNb.Y = 3;
			}
			if (page == 1) {
				buttonNb.X = 1;
				buttonNb.Y = 2;
			}
			if (page == 5) {
				buttonNb.X = 1;
				buttonNb.Y = 3;
			}
			if (page == 7) {
				buttonNb.X = 2;
				buttonNb.Y = 0;
			}
		}
		internal int getPage()
		{
			return page;
		}
		internal Point getButtonNb()
		{
			return buttonNb;
		}
		internal string getTexte (int num)
		{
			return texte [page, num];
		}
		internal Point getCurseur()
		{
			return curseur;
		}

		/// <summary>
		/// No clamping here. On page 0 the slot (0,3) is skipped by moving the cursor to column 1.
		/// </summary>
		internal void moveCurseurY(int dec)
		{
			curseur.Y = curseur.Y + dec;
			//On remet le curseur 
			if (page == 0) {
				if (curseur.X == 0 && curseur.Y == 3) {
					curseur.X = 1;
				}
			}
		}
		internal void moveCurseurX(int dec)
		{
			curseur.X = curseur.X + dec;
			//On remet le curseur 
			if (page == 0) {
				if (curseur.X == 0 && curseur.Y == 3) {
					curseur.X = 1;
				}
			}
		}
		internal void setCurseur(Point pos)
		{
			curseur = pos;
		}
	}
}
