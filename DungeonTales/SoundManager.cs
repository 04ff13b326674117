/*
 * Loads the songs and sound effects and plays them through the XNA MediaPlayer and SoundEffect
 * APIs. It picks the background song from the menu state or the current map number. chooseMusic
 * maps a map to a track and restarts playback only when the track changes or nothing is playing.
 * update restarts the current song once more than 60 seconds have passed since it started. Music
 * and effects are each gated by the save manager's settings, which are read on every call.
 */
using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace Diplomatie
{
    // Effets joués par leur nom : les numéros sont ceux de Fx dans load
    enum Sound
    {
        @lock = 4, // boom : une serrure brisée
        fall = 5,  // trap : chute dans un piège
        gong = 6   // sleep : le gong de la nuit
    }

    class SoundManager
    {
        Data D;
        Game1 G;

        /// <summary>
        /// Index into song of the track last chosen; musicNb sizes that array and must cover every
        /// index used in load and chooseMusic.
        /// </summary>
        public int songNum = 0;
        private int musicNb = 7;

        // Store our songs
        Song[] song;
        
        MediaLibrary sampleMediaLibrary;
        SoundEffect[] Fx;

        //player
        private int musicStart;
        /// <summary>
        /// playMusic sets this even when music is switched off in the settings, so chooseMusic does
        /// not retry until stopMusic clears it.
        /// </summary>
        private Boolean playing;

        public SoundManager(Game1 G, Data D) 
        {
            this.G = G;
            this.D = D;

            song = new Song[musicNb];

            // Initialize
            sampleMediaLibrary = new MediaLibrary();
            // MediaPlayer is static, so this volume applies to every song.
            MediaPlayer.Volume = 0.75f;

            // The seven slots, indices 0 to 6, match the effects loaded in load and the numbers of
            // the Sound values.
            Fx = new SoundEffect[7];
        }

        internal void load(ContentManager content)
        {
            // Musics
            song[0] = content.Load<Song>("music/tavern");
            song[1] = content.Load<Song>("music/cat");
            song[2] = content.Load<Song>("music/wolf");
            song[3] = content.Load<Song>("music/prison");
            song[4] = content.Load<Song>("music/roi");
            song[5] = content.Load<Song>("music/dungeon");
            song[6] = content.Load<Song>("music/defeat");
            //Sounds
            Fx[0] = content.Load<SoundEffect>("music/sound/bow");
            Fx[1] = content.Load<SoundEffect>("music/sound/attack");
            Fx[2] = content.Load<SoundEffect>("music/sound/putTrap");
            Fx[3] = content.Load<SoundEffect>("music/sound/healing");
            Fx[4] = content.Load<SoundEffect>("music/sound/boom");
            Fx[5] = content.Load<SoundEffect>("music/sound/trap");
            Fx[6] = content.Load<SoundEffect>("music/sound/sleep");
        }

        internal void update()
        {
            // The difference is truncated to int and must exceed 60: a song started at 100
            // restarts when secondes reaches 161, and the restart also resets musicStart.
            if ((int)(G.secondes - musicStart) > 60)
                playMusic();
        }

        public void playMusic()
        {
            playMusic(songNum);
        }

        public void stopMusic()
        {
            MediaPlayer.Stop();
            playing = false;
        }
        
        internal void playMusic(int num)
        {
            if (G.getSaveManager().getMusic()){
                MediaPlayer.Play(song[num]);
            }
            // The start time is recorded even when music is muted, so update's 60 second timer
            // keeps running.
            musicStart = (int)G.secondes;
            playing = true;
        }

        internal void playSound(int num)
        {
            // num must be 0 to 6; a Sound value cast to int picks the matching effect.
            if (G.getSaveManager().getSound())
                Fx[num].Play();
        }

        internal void chooseMusic()
        {
            // -1 means no choice was made. Map numbers not listed below leave it at -1, so the
            // current song keeps playing.
            int music = -1;
            if (G.inMenu)
                music = 5;
            else
            {
                switch (D.mapNum)
                {
                    case 0:case 1:case 18:case 19:case 20:
                        music = 5;
                        break;
                    case 2:case 3:case 5:
                        music = 1;
                        break;
                    case 6: case 7: case 8:
                        music = 2;
                        break;
                    case 9: case 10: case 11:
                        music = 3;
                        break;
                    // Example: map 13 selects track 0, the tavern song loaded first in load.
                    case 4:case 12: case 13: case 14:
                        music = 0;
                        break;
                    case 15:case 16:case 17:
                        music = 3;
                        break;
                    case 21:case 22:case 23:
                        music = 4;
                        break;
                }
            }
            // Together the two checks stop repeated calls from restarting the same song: on map 7,
            // while track 2 is already playing, nothing happens.
            if (music != -1)
            if (music != songNum || !playing){
                stopMusic();
                songNum = music;
                playMusic();
            }
        }
    }
}
