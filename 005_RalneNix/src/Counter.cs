/*
 * Prints a caption with a running step count, one line per step and a 100 ms pause after each, so
 * output from counters on different threads visibly interleaves.
 */
using System;
using System.Linq;
using System.Threading;

namespace RalneNix
{
    class Counter
    {
        private string _caption;
        private int _count;

        public Counter(string caption, int count)
        {
            this.Caption = caption;
            this.Count = count;
        }
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }
        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }
        public void Play()
        {
            int t = 0;
            // A Count of zero or less prints nothing; Count 3 prints caption(1/3), caption(2/3),
            // caption(3/3).
            while (t < this.Count)
            {
                t += 1;
                Console.WriteLine("{0}({1}/{2})", this.Caption, t.ToString(), this.Count.ToString());
                Thread.Sleep(100); // あなたのパソコンが遅い場合は、数値を大きくしてください
            }
        }

    }
}
