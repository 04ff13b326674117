/*
 * Holds the event dialogue and the chapter texts, both loaded from the content pipeline as flat
 * arrays and reshaped into rows. It also keeps one done flag per event row. setEventTexte must run
 * before setChapterText, because the latter clears the done array that the former allocates; the
 * constructor calls them in that order.
 */
using System;

namespace Diplomatie
{
    class Event
    {
        Game1 G;
        Data D;
        string[,] texte;
        string[,] chapter;
        bool[] done;

        public Event(Game1 G, Data D)
        {
            this.G = G;
            this.D = D;
            chapter = new string[50, 5];
            setEventTexte();
            setChapterText();
        }

        public void setDone(int num)
        {
            // A num outside the number of event rows throws IndexOutOfRangeException, as do isDone
            // and setNotDone.
            done[num] = true;
        }

        public Boolean isDone(int num)
        {
            return done[num];
        }

        public void setEventTexte()
        {
            Texte test = G.Content.Load<Texte>("event");
            int width = test.blockSize.X;
            int height = test.blockSize.Y;
            // Row y, column x comes from flat index y * width + x; with width 4, texte[2, 1] is
            // element 9. The done array gets one flag per row.
            texte = new string[height, width];
            done = new bool[height];

            for (int i = 0; i < height; i++)
                done[i] = false;

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    texte[y, x] = test.texte[y * width + x];
                }
            }
        }

        internal void setChapterText()
        {
            Texte test = G.Content.Load<Texte>("chapter");
            int width = test.blockSize.X;
            int height = test.blockSize.Y;
            chapter = new string[height, width];

            for (int i = 0; i < done.Length; i++)
                done[i] = false;

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    chapter[y, x] = test.texte[y * width + x];
                }
            }
        }

        public String getTexte(int num, int phrase)
        {
            return texte[num, phrase];
        }

        internal string getChapterText(int val)
        {
            // The row is the chapter currently shown, read from D.chapterAnim, so val only picks
            // the column.
            return chapter[D.chapterAnim, val];
        }

        internal void reset()
        {
            for (int i = 0; i < done.Length; i++)
                done[i] = false;
        }

        internal void setNotDone(int num)
        {
            done[num] = false;
        }
    }
}
