/*
 * Keeps the per-cell layers of one grid (ground id, decoration, small decoration, occupant index,
 * trap, shadow), a walkable flag per cell and a precomputed table of each cell's four neighbours.
 * init reallocates the layers, clears them through initMap, marks every cell free and fills the
 * neighbour table. Once ground ids are written, setBlocked and setStairBlocked clear walkable
 * flags, and setShadow must come after them because it reads those flags. isFree and squareFree
 * combine bounds, decoration, walkable flag and occupant. checkBed and checkStair pass certain
 * decoration or ground values at a position on to Data, which teleports, starts a transition or
 * builds a new map.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Diplomatie
{
	class Map
	{
		private Game1 G;
		private Data D;
		Random R;
		private int[,] ground;
		private int[,] deco;
		private int[,] decoTiny;
		/// <summary>
		/// Occupant index per cell; initMap sets every cell to -1, meaning nobody is there.
		/// </summary>
		private int[,] perso;
		/// <summary>
		/// 0 means no trap; the arrays made by init start at 0, and setTrap and deleteTrap rely on
		/// that.
		/// </summary>
		private int[,] trap;
		/// <summary>
		/// -1 means no shadow; setShadow writes 0, 1 or 2 next to blocked cells.
		/// </summary>
		private int[,] shadow;
		private bool[,] free;
		/// <summary>
		/// Neighbour table per cell: index 0 is (i, j+1), 1 is (i-1, j), 2 is (i+1, j) and 3 is (i,
		/// j-1); (-1,-1) marks a side that leaves the grid.
		/// </summary>
		private Point[,,] voisin;
		/// <summary>
		/// Only allocates the arrays, so cells hold 0, false and (0,0) until init runs; the -1
		/// markers and the neighbour table only exist after init.
		/// </summary>
		public Map(Game1 G, Data D)
		{		
			this.G = G;
			this.D = D;
			ground = new int [G.mapSize.X, G.mapSize.Y];
			deco = new int [G.mapSize.X, G.mapSize.Y];
			decoTiny = new int[G.mapSize.X, G.mapSize.Y];
			perso = new int [G.mapSize.X, G.mapSize.Y];
			trap = new int [G.mapSize.X, G.mapSize.Y];
			voisin = new Point [G.mapSize.X, G.mapSize.Y,4];
			free = new bool [G.mapSize.X, G.mapSize.Y];
			shadow = new int[G.mapSize.X, G.mapSize.Y];
			R = new Random ();
		}
		
		public void reset ()
		{
			init ();
		}
		
		internal void init ()
		{
			// shadow is not reallocated here; the loop below resets each of its cells to -1
			// instead.
			ground = new int [G.mapSize.X, G.mapSize.Y];
			deco = new int [G.mapSize.X, G.mapSize.Y];
			decoTiny = new int [G.mapSize.X, G.mapSize.Y];
			perso = new int [G.mapSize.X, G.mapSize.Y];
			trap = new int [G.mapSize.X, G.mapSize.Y];
			voisin = new Point [G.mapSize.X, G.mapSize.Y,4];
			free = new bool [G.mapSize.X, G.mapSize.Y];
			initMap ();
			for (int i = 0; i < G.mapSize.X; i++) {
				for (int j = 0; j < G.mapSize.Y; j++) {
					free[i, j] = true;
					shadow[i, j] = -1;
					voisin[i, j, 0] = new Point(-1, -1);
					voisin[i, j, 1] = new Point(-1, -1);
					voisin[i, j, 2] = new Point(-1, -1);
					voisin[i, j, 3] = new Point(-1, -1);

					// Each side is filled only when it stays on the grid; on a 10 by 8 map, cell
					// (0,7) keeps (-1,-1) in slots 0 and 1.
					if (j < G.mapSize.Y-1)
						voisin[i, j, 0] = new Point(i, j+1);
					if (j > 0)
						voisin[i, j, 3] = new Point(i, j-1);
					if (i > 0)
						voisin[i, j, 1] = new Point(i-1, j);
					if (i < G.mapSize.X-1)
						voisin[i, j, 2] = new Point(i+1, j);
				}
			}
		}

		/// <summary>
		/// Clears only ground, deco, decoTiny and perso; trap, free and shadow keep their values.
		/// </summary>
		public void initMap()
		{
			for (int i = 0; i < G.mapSize.X; i++) {
				for (int j = 0; j < G.mapSize.Y; j++) {
					ground [i, j] = 0;
					deco [i, j] = -1;
					decoTiny [i, j] = -1;
					perso [i, j] = -1;
				}
			}
		}
		
		internal void Update()
		{

		}

		internal int getGround (Point pos)
		{
			return ground[pos.X, pos.Y];
		}
		
		internal Point getVoisin(Point pos, int dir)
		{
			return voisin[pos.X, pos.Y, dir];	
		}
		
		internal void setGround (int i, int j, int g)
		{
			ground[i, j] = g;
		}

		internal int getDeco (int i, int j)
		{
			return deco [i, j];
		}

		internal int getDecoTiny (int i, int j)
		{
			return decoTiny [i, j];
		}

		internal void setDeco(int i, int j, int d)
		{
			deco[i, j] = d;
		}
		
		internal void setDecoTiny (int i, int j, int d)
		{
			decoTiny[i, j] = d;
		}
		
		internal void setDeco(Point pos, int d)
		{
			deco[pos.X, pos.Y] = d;
		}
		
		internal bool inBorder(Point pos)
		{
			bool inside = true;
			if (pos.X < 0 || pos.Y < 0 || pos.X > G.mapSize.X-1 || pos.Y > G.mapSize.Y-1)
				inside = false;
			return inside;
		}
		
		internal bool decoFree(Point pos)
		{
			// Bounds are tested first because isBlocked indexes the array without checking them.
			if (pos.X < 0 || pos.Y < 0 || pos.X > G.mapSize.X-1 || pos.Y > G.mapSize.Y-1)
				return false;
			// Both -1 and 0 count as no decoration.
			if (deco[pos.X, pos.Y] != -1 && deco[pos.X, pos.Y] != 0)
				return false;
			else if (isBlocked(pos))
				return false;
			return true;
		}
		
		/// <summary>
		/// A cell held by numP itself still counts as free, so a character's own cell passes.
		/// </summary>
		public bool isFree(Point pos, int numP)
		{
			if (!decoFree(pos))
				return false;
			if (perso[pos.X, pos.Y] != -1) {
				if (numP != perso [pos.X, pos.Y])
					return false;
			}
			return true;
		}

		public bool isFree(Point pos)
		{
			if (!decoFree(pos))
				return false;
			if (perso[pos.X, pos.Y] != -1) {
					return false;
			}
			return true;
		}
		
		internal int getDeco(Point pos)
		{
			return deco[pos.X, pos.Y];
		}

		internal int[,] getGround()
		{
			return ground;
		}

		internal int[,] getDeco()
		{
			return deco;
		}
		
		internal int getPerso(Point pos)
		{
			return perso[pos.X, pos.Y];
		}

		internal void movePerso(int numP, Point pos, Point pos2)
		{
			// The old cell is cleared before the new one is written, so when pos equals pos2 the
			// cell keeps numP.
			perso[pos.X, pos.Y] = -1;
			perso[pos2.X, pos2.Y] = numP;
		}

		internal void setPerso(Point pos, int numP)
		{
			perso[pos.X, pos.Y] = numP;
		}

		/// <summary>
		/// Checks the 3 by 3 block around pos; any cell off the grid fails, so a pos on the edge
		/// always returns false.
		/// </summary>
		internal bool squareFree(Point pos)
		{
			for (int i = pos.X-1; i <= pos.X+1; i++) {
				for (int j = pos.Y-1; j <= pos.Y+1; j++) {
					Point here = new Point(i, j);
					if (!decoFree(here))
						return false;
				}
			}
			return true;
		}

		internal int getTrap(Point pos)
		{
			return trap[pos.X, pos.Y];
		}

		internal void setTrap(Point pos, int type)
		{
			// An existing trap is kept; only deleteTrap makes room for another type.
			if (trap[pos.X, pos.Y] == 0)
				trap[pos.X, pos.Y] = type;
		}

		internal void deleteTrap(Point pos)
		{
			trap[pos.X, pos.Y] = 0;
		}
		
		internal void setBlocked()
		{
			for (int i = 0; i < G.mapSize.X; i++) {
				for (int j = 0; j < G.mapSize.Y; j++) {
					// These ground ids block their own cell and the cell at j-1. If that upper
					// cell was still free, every free cell joined to it by the same ground id is
					// blocked too. Example: id 20 at (4,5) above ground 3 at (4,4) blocks (4,4)
					// and all free cells of ground 3 reachable from it.
					if (ground[i, j] == 2 || ground[i,j] == 10 || ground[i,j] == 12 || ground[i, j] == 14 || ground[i, j] == 20) {
						free[i, j] = false;
						Point voisin = this.voisin[i, j, 3];
						if (voisin.X != -1) {
							if (free[voisin.X, voisin.Y]) {
								free[voisin.X, voisin.Y] = false;
								int g = ground[voisin.X, voisin.Y];
								for (int k = 0; k < 4; k++) {
									Point voisin2 = this.voisin[voisin.X, voisin.Y, k];
									if (voisin2.X != -1) {
										if (free[voisin2.X, voisin2.Y]) { 
											setVoisinLocked(voisin2, g);
										}
									} 
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// For each blocked cell, sets a shadow on the right neighbour and then on the left
		/// neighbour, but only where their ground id differs from the blocked cell's.
		/// </summary>
		internal void setShadow()
		{
			for (int i = 0; i < G.mapSize.X; i++) {
				for (int j = 0; j < G.mapSize.Y; j++) {
					if (!free[i, j]) {
						Point voisin = this.voisin[i, j, 2];
						if (voisin.X != -1) {
							if (ground[i, j] != ground[voisin.X, voisin.Y]) {
								// A right neighbour of ground 2 gets 0. If it is walkable it gets
								// 2, but that goes back to -1 when the cell at j-1 of the blocked
								// cell is walkable.
								if (ground[voisin.X, voisin.Y] == 2) {
									shadow[voisin.X, voisin.Y] = 0;
								}
								if (free[voisin.X, voisin.Y]) {
									shadow[voisin.X, voisin.Y] = 2;
									Point voisin2 = this.voisin[i, j, 3];
									if (voisin2.X != -1) {
										if (free[voisin2.X, voisin2.Y]) {
											shadow[voisin.X, voisin.Y] = -1;
										}
									}
								}
							}
						}
						voisin = this.voisin[i, j, 1];
						if (voisin.X != -1) {
							if (ground[i, j] != ground[voisin.X, voisin.Y]) {
								// The left side only writes where no shadow is set yet, so a value
								// from the right-hand pass is kept.
								if (shadow[voisin.X, voisin.Y] == -1) {
									if (ground[voisin.X, voisin.Y] == 2 || free[voisin.X, voisin.Y]) {
										shadow[voisin.X, voisin.Y] = 1;
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The same four ground ids that checkStair treats as stairs.
		/// </summary>
		internal void setStairBlocked()
		{
			for (int i = 0; i < G.mapSize.X; i++) {
				for (int j = 0; j < G.mapSize.Y; j++) {
					if (ground[i,j] == 8 || ground[i,j] == 9 || ground[i,j] == 17 || ground[i, j] == 18) {
						free[i, j] = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Flood fill over ground id groundNum. It recurses only into free cells and marks each
		/// cell before recursing, so no cell is visited twice; the depth grows with the size of the
		/// region.
		/// </summary>
		private void setVoisinLocked(Point here, int groundNum)
		{			
			int g = ground [here.X, here.Y];
			if (g == groundNum) {
				free[here.X, here.Y] = false;
				for (int j = 0; j < 4; j++) {
					Point voisin = this.voisin[here.X, here.Y, j];
					if (voisin.X != -1) {
						if (free[voisin.X, voisin.Y]) { 
							setVoisinLocked(voisin, groundNum);
						}
					} 
				}
			}
		}
		
		internal bool isBlocked(Point posCase)
		{
			return !free[posCase.X, posCase.Y];
		}

		
		internal int getShadow(Point pos)
		{
			return shadow[pos.X, pos.Y];
		}
		
		/// <summary>
		/// Decoration 19 or 27 moves each of the four characters other than firstHero that are on
		/// the current map to from, then starts a transition.
		/// </summary>
		internal void checkBed(Point pos, Point from)
		{
			if (deco [pos.X, pos.Y] == 19 || deco [pos.X, pos.Y] == 27) {
				for (int i = 0; i < 4; i++) {
					int numMap = D.getPerso().getMapNum(i);
					if (D.firstHero != i && numMap == D.mapNum) {
						D.teleport(i, from);
					}
				}
				D.launchTransition ();
			}
		}

		internal void checkStair(Point pos)
		{
			// Decoration 19 and 27 also lead here to a new map, the same values checkBed reacts
			// to.
			if (ground[pos.X, pos.Y] == 17 || ground[pos.X, pos.Y] == 18 || ground[pos.X, pos.Y]  == 8 || ground[pos.X, pos.Y] == 9) {//Next Floor
				D.createNewMap();
			} else if (deco [pos.X, pos.Y] == 19 || deco [pos.X, pos.Y] == 27) {
				D.createNewMap();
			}
		}
		
		/// <summary>
		/// Removes every decoration of ids 7, 15, 23 and 31 across the whole grid.
		/// </summary>
		internal void deleteLock()
		{
			for (int i = 0; i < G.mapSize.X; i++) {
				for (int j = 0; j < G.mapSize.Y; j++) {
					if (deco [i, j] == 7 || deco [i, j] == 15 || deco [i, j] == 23 || deco [i, j] == 31) {
						deco [i, j] = -1;
					}	
				}
			}
		}
	}
}
