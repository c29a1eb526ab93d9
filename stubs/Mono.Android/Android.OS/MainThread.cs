// Stand-in for the Android platform (Mono.Android): the phone's one UI thread and its queue.
// RunOnUiThread, Handler.Post and View.Post put their work here; the thread that called Attach
// (the launcher's) runs it with RunPending.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    public static class MainThread
    {
        class Item { public long Due; public long Seq; public Action Work; }

        static readonly List<Item> s_queue = new List<Item>();
        static long s_seq;
        static Thread s_thread;

        /// <summary>Makes the calling thread the UI thread.</summary>
        public static void Attach() { s_thread = Thread.CurrentThread; }

        public static bool IsCurrent { get { return s_thread == Thread.CurrentThread; } }

        public static void Post(Action work) { PostDelayed(work, 0); }

        public static void PostDelayed(Action work, long delayMillis)
        {
            lock (s_queue)
            {
                s_queue.Add(new Item { Due = SystemClock.UptimeMillis() + Math.Max(0, delayMillis), Seq = s_seq++, Work = work });
                Monitor.PulseAll(s_queue);
            }
        }

        /// <summary>Milliseconds until the next queued work is due, or -1 when the queue is empty.</summary>
        public static long NextDelay()
        {
            lock (s_queue)
            {
                if (s_queue.Count == 0) return -1;
                long due = long.MaxValue;
                foreach (var i in s_queue) due = Math.Min(due, i.Due);
                return Math.Max(0, due - SystemClock.UptimeMillis());
            }
        }

        /// <summary>Runs the work that is due now, in order, on the calling (UI) thread; gives the number run.</summary>
        public static int RunPending()
        {
            int count = 0;
            while (true)
            {
                Item next = null;
                lock (s_queue)
                {
                    long now = SystemClock.UptimeMillis();
                    foreach (var i in s_queue)
                        if (i.Due <= now && (next == null || i.Due < next.Due || (i.Due == next.Due && i.Seq < next.Seq)))
                            next = i;
                    if (next == null) return count;
                    s_queue.Remove(next);
                }
                count++;
                next.Work();
            }
        }

        /// <summary>Waits up to the given time for work to be posted or to fall due.</summary>
        public static void WaitForWork(int millis)
        {
            lock (s_queue)
            {
                long delay = NextDelay();
                if (delay != 0) Monitor.Wait(s_queue, delay < 0 ? millis : (int)Math.Min(delay, millis));
            }
        }
    }
}
