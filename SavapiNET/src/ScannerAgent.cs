/*
 * Runs one background thread that takes paths from a shared BlockingCollection and scans them in
 * arrival order until it takes StopTag. Dispose waits for that thread to finish.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace SavapiNET
{
    public class ScannerAgent : IDisposable
    {

        /// <summary>
        /// Sentinel value: adding it to the queue ends the loop, and a queued path equal to it is
        /// never scanned.
        /// </summary>
        public const string StopTag = "STOP#1EC6500B-1D3C-49C1-A5CF-4ED62C4BF78E";

        private readonly BlockingCollection<string> source;
        private readonly IScanner scanner;
        private Thread thread;
        private long scanned;

        public ScannerAgent(BlockingCollection<string> source, IScanner scanner)
        {
            this.scanner = scanner;
            this.source = source;
        }

        public void Start()
        {
            thread = new Thread(() =>
            {
                while (true)
                {
                    // Blocks while the queue is empty.
                    var current = source.Take();
                    if (current == StopTag) return;
                    scanner.ScanFile(current);
                    Interlocked.Increment(ref scanned);
                }
            });

            thread.Start();
        }

        /// <summary>
        /// Paths this agent has taken and scanned.
        /// </summary>
        public long Scanned
        {
            get { return Interlocked.Read(ref scanned); }
        }

        public IScanner Scanner
        {
            get { return scanner; }
        }

        public void Dispose()
        {
            // Returns only after the loop has taken StopTag. Start must have run first, since it
            // is the only place thread is assigned.
            thread.Join();
        }
    }
}
