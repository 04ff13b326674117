/*
 * Keeps game progress in an XML file inside an XNA storage container. sauver gathers hero life,
 * cell position and map, per-map alive flags and event flags into mirror arrays, copies them into
 * a Save object and serializes it to a temporary file that then replaces the old one. charger
 * deserializes that object, applies the music setting and pushes everything back into D. Neither
 * touches files unless device has been assigned and is connected, and file errors are swallowed.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Xna.Framework.Storage;
namespace Diplomatie
{
    class SaveManager
    {
        private Game1 G;
        private Data D;
        /// <summary>
        /// Until some caller assigns a connected device, charger does nothing and sauver only
        /// pauses the game.
        /// </summary>
        public StorageDevice device;
        public StorageContainer container;
        public bool music = true;
        public bool sound = true;
        private String name = "DungeonTales.sav";
        Save save;

        public bool search;
        public int[] mapNum;
        public int[] life;
        public Point[] pos;
        public int actualHero;
        /// <summary>
        /// persoAlive is a flat table of 24 maps by 50 slots, indexed map * 50 + slot; triggerDone
        /// holds one flag per event.
        /// </summary>
        public bool[] persoAlive;
        public bool[] triggerDone;




        public SaveManager(Game1 G, Data D)
        {
            this.G = G;
            this.D = D;
            
            G.Components.Add(new GamerServicesComponent(G));
            save = new Save();
            mapNum = new int[4];
            pos = new Point[4];
            life = new int[4];
            persoAlive = new bool[1200];
            triggerDone = new bool[200];
           

        }


        /// <summary>
        /// Reads the file only when a connected device is present. Any exception is swallowed, and
        /// loadData still runs afterwards, applying whatever save held before the read, such as the
        /// values of a freshly built Save.
        /// </summary>
        internal void charger()
        {
            if (device != null && device.IsConnected ) { 
            FileStream stream = null;
            try
            {
                container = device.OpenContainer(G.gameName);
                
                string filename = Path.Combine(container.Path, name);
                stream = File.Open(filename, FileMode.Open,FileAccess.Read);
                XmlSerializer xml = new XmlSerializer(typeof(Save));
                save = (Save) xml.Deserialize(stream);
                music = save.music;
                sound = save.sound;
                // Music is started or stopped at once, while the sound flag is only stored.
                if (music) D.getSoundManager().playMusic(); else D.getSoundManager().stopMusic();
                           }
            catch { }
            finally
            {
                if (stream != null) stream.Close();
                if (container != null) container.Dispose();
            }


            loadData();
            } 
        }

        /// <summary>
        /// MAJData must run first so the mirror arrays hold current values before setData copies
        /// them into save.
        /// </summary>
        internal void sauver()
        {
            MAJData();
            save.setData(mapNum, life, pos, actualHero, persoAlive, triggerDone);
            save.setData(music, sound);
            if (device != null && device.IsConnected ) 
            {
             FileStream stream = null;
             try
             { 
                container = device.OpenContainer(G.gameName);
                string filename = Path.Combine(container.Path, name);
                // on écrit à côté : l'ancienne sauvegarde reste tant que la nouvelle n'est pas complète
                stream = File.Create(filename + ".tmp");
  
                XmlSerializer xml = new XmlSerializer(typeof(Save));
                xml.Serialize(stream, save);

                // The stream is closed before the move, and the old file is deleted first because
                // File.Move throws when the destination exists. An exception before the delete
                // leaves the previous save untouched.
                stream.Close();
                if (File.Exists(filename))
                {

                   File.Delete(filename);
                }
                File.Move(filename + ".tmp", filename);
               }
               catch { }
               finally
               {
                   if (stream != null) stream.Close();
                   if (container != null) container.Dispose();
               }
           } else
            {
                // Without a connected device nothing is written and the game is paused.
                G.pause = true;
            }
        }

        /// <summary>
        /// Revives slots 0-3 whatever their saved life, then restores life, map number and cell
        /// position. persoAlive index i maps to map i / 50 and slot i % 50, so i = 123 restores map
        /// 2, slot 23. The current map is set last, from the restored map number of the current
        /// hero.
        /// </summary>
        private void loadData()
        {
            actualHero = save.actualHero;
            D.actualHero[D.firstHero] = save.actualHero;

            D.heroFollowed = save.actualHero;

            for (int i = 0; i < 4; i++)
            {
                D.getPerso().setAlive(i);
                D.getPerso().setLife(i,save.life[i]);
                D.getPerso().setMapNumSimple(i,save.mapNum[i]);
                D.getPerso().setPos(i,save.pos[i]);
            }

            for (int i=0; i<1200;i++)
            {
                int num = i / 50;
                int num2 = i % 50;
                D.getMapInfo().setPersoAlive(num, num2, save.persoAlive[i]);
            } 

            for (int i=0; i<200;i++)
            {
                D.getMapInfo().setEventDone(i, save.triggerDone[i]);
            }
            
            D.mapNum = D.getPerso().getMapNum(D.actualHero[D.firstHero]);
            D.setMapNum(D.mapNum);
        }



        internal bool getSound()
        {
            return this.sound;
        }

        internal void inverseSound()
        {
            this.sound = !sound ;
        }

        internal bool getMusic()
        {
            return this.music;
        }

        internal void inverseMusic()
        {
            this.music = !music; 
        }

        /// <summary>
        /// Copies live state into the mirror arrays with the same map * 50 + slot layout that
        /// loadData reads. Positions are cell indices, which setPos turns back into pixel centres
        /// on load.
        /// </summary>
        private void MAJData()
        {
            
            for (int i = 0; i < 4; i++)
            {
                life[i] =D.getPerso().getLife(i);
                mapNum[i] = D.getPerso().getMapNum(i);
                pos[i] = D.getPerso().getCasePos(i);
            }
            actualHero = D.actualHero[D.firstHero];
            for (int i=0; i<24; i++)
            {
                for (int j=0; j<50;j++)
                {
                    persoAlive[i * 50 + j] = D.getMapInfo().getPersoAlive(i, j);
                }
            }
            for (int i=0;i<200;i++)
            {
                triggerDone[i] = D.getMapInfo().getEventDone(i);
            }

        }

        /// <summary>
        /// This is the same device check that charger and sauver make.
        /// </summary>
        internal bool saveOK()
        {
            if (device != null && device.IsConnected) return true;
            return false;
        }
    }


    /// <summary>
    /// XmlSerializer needs a public type with public fields and a parameterless constructor. The
    /// constructor sizes every array so setData can copy element by element.
    /// </summary>
    [Serializable]
    public class Save
    {
        public bool music;
        public bool sound;
        public int[] mapNum;
        public int[] life;
        public Point[] pos;
        public int actualHero;
        public bool[] persoAlive;
        public bool[] triggerDone;

        public Save()
        {
            mapNum = new int[4];
            pos = new Point[4];
            life = new int[4];
            persoAlive = new bool[1200];
            triggerDone = new bool[200];
        }

        internal void setData(bool music, bool sound)
        {
            this.music=music;
            this.sound=sound;
        }

        /// <summary>
        /// Copies values into save's own arrays, so later changes to the manager's arrays reach
        /// save only on the next call. The source arrays need at least 4, 1200 and 200 entries.
        /// </summary>
        internal void setData(int[] mapNum, int[] life, Point[] pos, int actualHero, bool[] persoAlive, bool[] triggerDone)
        {
            for (int i = 0; i < 4; i++)
            {
                this.mapNum[i] = mapNum[i];
                this.life[i] = life[i];
                this.pos[i] = pos[i];
            }
            this.actualHero = actualHero;
            for (int i=0;i<1200;i++)
            {
                this.persoAlive[i] = persoAlive[i];
            }
            for (int i = 0; i < 200; i++)
            {
                this.triggerDone[i] = triggerDone[i];
            }



        }

    }
}
