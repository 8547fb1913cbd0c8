/*
 * Runs a fixed set of scanner agents that share one bounded queue of file paths: callers and the
 * directory walk add paths, and the agents take them for scanning in parallel. Events from every
 * agent's scanner are forwarded through the pool's own handler fields, so a subscriber added to
 * the pool receives events from all scanners, whenever it subscribed. An abort flag stops new
 * paths from being queued, aborts the running scans and empties the queue. ScanDirectory returns
 * only when the queue is empty and no agent is scanning; Dispose queues one marker string per
 * agent and then disposes the agents.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace SavapiNET
{
	/// <summary>
	/// Defines a scanner pool that has similiar functionality like a <see cref="Scanner"/>. However it is more performant
	/// when scanning a single big directory with a lot of files. Directory scan is also the only scann method which should
	/// be used by the pool, as other functions are not implemented (yet).
	/// 
	/// The event subscription is only allowed from non-static objects for now, as otherwise the event handlers can't be
	/// removed.
	/// </summary>
	public sealed class ScannerPool : IScanner, IDisposable
	{
		/// <summary>
		/// Stores the jobs which will be sent to the scanners.
		/// </summary>
		private readonly BlockingCollection<string> scanJobs;

		/// <summary>
		/// The options. Currently, there are no options implemented in the scanner pool.
		/// </summary>
		private readonly SavapiOptions options;

		/// <summary>
		/// The file system enumerator, used to scan a directory.
		/// </summary>
		private readonly FileSystemEnumerator fileSystemEnumerator;

		/// <summary>
		/// References to the scanner agents.
		/// </summary>
		private List<ScannerAgent> scanAgents = new List<ScannerAgent>();

		/// <summary>
		/// If true, the current scan job is aborted.
		/// </summary>
		private volatile bool abortScan;

		/// <summary>
		/// Paths queued so far, less those an abort took back; scans wait until the agents have scanned as many.
		/// </summary>
		private long queuedJobs;

		/// <summary>
		/// Initializes a new instance of the <see cref="ScannerPool"/> class. This class uses the <see cref="Savapi"/> class as a
		/// factory to create a number of <see cref="Scanner"/> instances.
		/// </summary>
		/// <param name="instanceCount">Number of scanning instances which are used internally.</param>
		public ScannerPool(int instanceCount) : this(instanceCount, Savapi.CreateScanner)
		{
		}

		/// <summary>
		/// The event which is raised for each <see cref="ScannerAgent"/> instance, in order to report <see cref="FileStatusEventArgs"/>
		/// about the scan process.
		/// </summary>
		/// <remarks>
		/// A custom event implementation is needed in order to allow event handler subscription before the <see cref="ScannerAgent"/>
		/// instances are created. This way each <see cref="ScannerAgent"/> instance can raise this class's event without internally
		/// holding a reference to the <see cref="ScannerPool"/> instance, in order to avoid of circular references which would break
		/// the garbage collection.
		/// </remarks>
		private EventHandler<FileStatusEventArgs> fileStatusHandler = delegate {};
		/// <summary>
		/// Like fileStatusHandler, each field starts as an empty delegate that no caller can
		/// remove, so the field is never null and can be invoked without a check.
		/// </summary>
		private EventHandler<ErrorEventArgs> errorHandler = delegate {};
		private EventHandler<PreScanEventArgs> preScanHandler = delegate {};
		private EventHandler<OpenArchiveEventArgs> archiveOpenHandler = delegate {};
		private EventHandler<ReportProgressEventArgs> progressHandler = delegate {};
		private EventHandler<ReportContentEventArgs> contentHandler = delegate {};
		private EventHandler<ReportScanDetailsEventArgs> scanDetailsHandler = delegate {};

		/// <summary>
		/// Initializes a new instance of the <see cref="ScannerPool"/> class, using a scanner factory to create the instances.
		/// </summary>
		/// <param name="instanceCount">Number of scanning instances which are used internally.</param>
		/// <param name="scannerFactory">Factory which creates the scanner instances.</param>
		public ScannerPool(int instanceCount, Func<IScanner> scannerFactory)
		{
			fileSystemEnumerator = new FileSystemEnumerator();
			// The queue is bounded to twice the agent count, so Add blocks once that many paths
			// are waiting; with 4 agents the ninth pending path waits until an agent takes one. An
			// instanceCount of zero or less gives a bound that BlockingCollection rejects with
			// ArgumentOutOfRangeException.
			scanJobs = new BlockingCollection<string>(instanceCount * 2);
			for (int i = 0; i < instanceCount; i++)
			{
				// The factory is called once per agent, so each agent works with its own scanner
				// instance over the shared queue.
				var scanAgent = new ScannerAgent(scanJobs, scannerFactory());
				// The forwarders below read the pool's handler field each time they fire instead
				// of capturing its current value, so handlers added to or removed from the pool
				// later still take effect for every agent.
				scanAgents.Add(scanAgent);

				// subscribe to the IScanner's events
				scanAgent.Scanner.OnReportFileStatus += (sender, args) => { fileStatusHandler(sender, args); };
				scanAgent.Scanner.OnReportError += (sender, args) =>{ errorHandler(sender, args); };
				scanAgent.Scanner.OnPreScan += (sender, args) => { preScanHandler(sender, args); };
				scanAgent.Scanner.OnArchiveOpen += (sender, args) => { archiveOpenHandler(sender, args); };
				scanAgent.Scanner.OnReportProgress += (sender, args) => { progressHandler(sender, args); };
				scanAgent.Scanner.OnReportContent += (sender, args) => { contentHandler(sender, args); };
				scanAgent.Scanner.OnReportScanDetails += (sender, args) => { scanDetailsHandler(sender, args); };
			}

			// gather / clone options of the actual scanners
			var scannerOptions = new List<SavapiOptions>();
			// The pool's options wrap this list of per-scanner options so that a set on the pool
			// reaches every scanner and a get reads the first one.
			scanAgents.ForEach( scanAgent => 
			{
				scannerOptions.Add(scanAgent.Scanner.Options);
			});
			options = new ScannerPoolOptions(scannerOptions);

			// start the agent tasks after we subscribed / registered to to events
			scanAgents.ForEach( scanAgent => { 
				scanAgent.Start(); } );
		}

		/// <summary>
		/// Event which is called before and after the scan of each file. It is never called
		/// when a video archive is scanned. Tracking of <see cref="FileStatusEventArgs"/> must
		/// be enabled explicitly with <see cref="SavapiOptions.ReportFileStatus"/>.
		/// </summary>
		/// <remarks>Event handlers shall never throw any exceptions, as long as SAVAPI is processing scans.</remarks>
		/// <seealso cref="SavapiOptions.ReportFileStatus"/>
		public event EventHandler<FileStatusEventArgs> OnReportFileStatus
		{
			add
			{
				// Lock-free add: combine the handler onto the value last seen, then write it only
				// if the field still holds that value; if another thread changed it meanwhile,
				// retry with the newer list so no subscription is lost.
				var handler = fileStatusHandler;
				EventHandler<FileStatusEventArgs> assumed;
				do
				{
					assumed = handler;
					var combined = (EventHandler<FileStatusEventArgs>)Delegate.Combine(assumed, value);
					// CompareExchange returns the field's prior value; the loop ends only when
					// that equals the assumed value, which means the combined list was written.
					handler = System.Threading.Interlocked.CompareExchange(ref fileStatusHandler, combined, assumed);
				} while (handler != assumed);
			}
			remove
			{
				var handler = fileStatusHandler;
				EventHandler<FileStatusEventArgs> assumed;
				do
				{
					assumed = handler;
					// Delegate.Remove returns the list unchanged when the handler is not in it, so
					// removing an unknown handler is a no-op rather than an error.
					var removed = (EventHandler<FileStatusEventArgs>)Delegate.Remove(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref fileStatusHandler, removed, assumed);
				} while (handler != assumed);
			}
		}

		/// <summary>
		/// Event which is called if there was an error in the SAVAPI library.
		/// </summary>
		/// <remarks>Event handlers shall never throw any exceptions, as long as SAVAPI is processing scans.</remarks>
		public event EventHandler<ErrorEventArgs> OnReportError
		{
			// This and the following accessors repeat the retry loop of OnReportFileStatus, each
			// on its own handler field.
			add
			{
				var handler = errorHandler;
				EventHandler<ErrorEventArgs> assumed;
				do
				{
					assumed = handler;
					var combined = (EventHandler<ErrorEventArgs>)Delegate.Combine(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref errorHandler, combined, assumed);
				} while (handler != assumed);
			}
			remove
			{
				var handler = errorHandler;
				EventHandler<ErrorEventArgs> assumed;
				do
				{
					assumed = handler;
					var removed = (EventHandler<ErrorEventArgs>)Delegate.Remove(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref errorHandler, removed, assumed);
				} while (handler != assumed);
			}
		}

		/// <summary>
		/// Event which is called before each scanning job.
		/// </summary>
		/// <remarks>Event handlers shall never throw any exceptions, as long as SAVAPI is processing scans.</remarks>
		public event EventHandler<PreScanEventArgs> OnPreScan
		{
			add
			{
				var handler = preScanHandler;
				EventHandler<PreScanEventArgs> assumed;
				do
				{
					assumed = handler;
					var combined = (EventHandler<PreScanEventArgs>)Delegate.Combine(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref preScanHandler, combined, assumed);
				} while (handler != assumed);
			}
			remove
			{
				var handler = preScanHandler;
				EventHandler<PreScanEventArgs> assumed;
				do
				{
					assumed = handler;
					var removed = (EventHandler<PreScanEventArgs>)Delegate.Remove(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref preScanHandler, removed, assumed);
				} while (handler != assumed);
			}
		}

		/// <summary>
		/// Event which is called before the opening of the next archive. It is only called for 
		/// Compressed files/OLE objects if <see cref="SavapiOptions.ReportFileStatus"/> is enabled.
		/// </summary>
		/// <remarks>Event handlers shall never throw any exceptions, as long as SAVAPI is processing scans.</remarks>
		public event EventHandler<OpenArchiveEventArgs> OnArchiveOpen
		{
			add
			{
				var handler = archiveOpenHandler;
				EventHandler<OpenArchiveEventArgs> assumed;
				do
				{
					assumed = handler;
					var combined = (EventHandler<OpenArchiveEventArgs>)Delegate.Combine(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref archiveOpenHandler, combined, assumed);
				} while (handler != assumed);
			}
			remove
			{
				var handler = archiveOpenHandler;
				EventHandler<OpenArchiveEventArgs> assumed;
				do
				{
					assumed = handler;
					var removed = (EventHandler<OpenArchiveEventArgs>)Delegate.Remove(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref archiveOpenHandler, removed, assumed);
				} while (handler != assumed);
			}
		}

		/// <summary>
		/// Event which is called if progress occurs, e.g. when a file is extracted from an archive.
		/// </summary>
		/// <remarks>Event handlers shall never throw any exceptions, as long as SAVAPI is processing scans.</remarks>
		/// <seealso cref="SavapiOptions.ReportProgress"/>
		public event EventHandler<ReportProgressEventArgs> OnReportProgress
		{
			add
			{
				var handler = progressHandler;
				EventHandler<ReportProgressEventArgs> assumed;
				do
				{
					assumed = handler;
					var combined = (EventHandler<ReportProgressEventArgs>)Delegate.Combine(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref progressHandler, combined, assumed);
				} while (handler != assumed);
			}
			remove
			{
				var handler = progressHandler;
				EventHandler<ReportProgressEventArgs> assumed;
				do
				{
					assumed = handler;
					var removed = (EventHandler<ReportProgressEventArgs>)Delegate.Remove(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref progressHandler, removed, assumed);
				} while (handler != assumed);
			}
		}

		/// <summary>
		/// Event which is called if content within the scanned file exists (e.g. if the file is an archive,
		/// e-mail or other container file). It provides information about the files content.
		/// It is only called for <see cref="FileType"/> Compressed Files, Ole Objects, WWW Content, 
		/// ScriptableContent, Archive Root and EMail if <see cref="SavapiOptions.ReportFileContents"/> is enabled.
		/// </summary>
		/// <remarks>Event handlers shall never throw any exceptions, as long as SAVAPI is processing scans.</remarks>
		/// <seealso cref="SavapiOptions.ReportFileContents"/>
		public event EventHandler<ReportContentEventArgs> OnReportContent
		{
			add
			{
				var handler = contentHandler;
				EventHandler<ReportContentEventArgs> assumed;
				do
				{
					assumed = handler;
					var combined = (EventHandler<ReportContentEventArgs>)Delegate.Combine(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref contentHandler, combined, assumed);
				} while (handler != assumed);
			}
			remove
			{
				var handler = contentHandler;
				EventHandler<ReportContentEventArgs> assumed;
				do
				{
					assumed = handler;
					var removed = (EventHandler<ReportContentEventArgs>)Delegate.Remove(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref contentHandler, removed, assumed);
				} while (handler != assumed);
			}
		}

		/// <summary>
		/// Event which provides details about each scanned file e.g. size, time stamp, file type, etc. The size details
		/// are not affected by the setting of <seealso cref="SavapiOptions.ReportFileContents"/>.
		/// </summary>
		/// <remarks>Event handlers shall never throw any exceptions, as long as SAVAPI is processing scans.</remarks>
		public event EventHandler<ReportScanDetailsEventArgs> OnReportScanDetails
		{
			add
			{
				var handler = scanDetailsHandler;
				EventHandler<ReportScanDetailsEventArgs> assumed;
				do
				{
					assumed = handler;
					var combined = (EventHandler<ReportScanDetailsEventArgs>)Delegate.Combine(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref scanDetailsHandler, combined, assumed);
				} while (handler != assumed);
			}
			remove
			{
				var handler = scanDetailsHandler;
				EventHandler<ReportScanDetailsEventArgs> assumed;
				do
				{
					assumed = handler;
					var removed = (EventHandler<ReportScanDetailsEventArgs>)Delegate.Remove(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref scanDetailsHandler, removed, assumed);
				} while (handler != assumed);
			}
		}

		/// <summary>
		/// Gets the options for this instance.
		/// </summary>
		public SavapiOptions Options{ get { return options; } }

		/// <summary>
		/// Enqueues a scanning job, which will be processed by the next available scanner instance.
		/// </summary>
		/// <remarks>
		/// This function enqueues the file, whereas other functions like <see cref="ScanDirectory"/> block until the job is processed.
		/// </remarks>
		/// <param name="filePath">File to be enqueued.</param>
		public Status ScanFile(string filePath)
		{
			// Only enqueues the path; the returned Success says nothing about the scan result,
			// which arrives through the events.
			var result = ScanFileWithAbort(filePath);
			// Clearing the flag after every call means an abort blocks only the enqueue calls made
			// while it is set.
			abortScan = false;
			return result;
		}

		/// <summary>
		/// Enqueues each file within the directory, for scanning. The number of files is specified, and scanning
		/// instances work on the first file until the file is processed, afterwards they continue to work on the next file.
		/// In other words: This function returns when the scanning process finished.
		/// </summary>
		/// <param name="directoryPath">The directory path.</param>
		/// <param name="searchPattern">A search pattern like "*.bat" which filters file names.</param>
		public void ScanDirectory(string directoryPath, string searchPattern = null)
		{
            // Each enumerated file is enqueued, blocking while the queue is full; errors from
            // walking the directory go to ReportException instead of ending the call with an
            // exception.
            fileSystemEnumerator.Enumerate(
                directoryPath,
                file => { ScanFileWithAbort(file); },
                ReportException,
				searchPattern);
			// The flag is cleared once enumeration has finished, so an abort during the walk stops
			// the remaining files and the next scan starts unblocked.
			abortScan = false;
			// Enumeration only queues paths, so the call must wait here for the agents to drain
			// the queue and finish scanning.
			WaitUntilAgentsFinished();
        }

		/// <summary>
		/// Enqueues a file. This function returns instantly, the file is processed by an internal
		/// worker agent of the pool.
		/// </summary>
		/// <param name="filePath">File to enqueue.</param>
		public void EnqueueScan(string filePath)
		{
			// Blocks while the queue holds its bound of pending paths; otherwise returns at once.
			scanJobs.Add(filePath);
			Interlocked.Increment(ref queuedJobs);
		}

		/// <summary>
		/// Aborts the scanning process. Be aware that scan results of a partial scan could be corrupt.
		/// </summary>
		public void AbortScan()
		{
			// The flag is set before the queue is drained, so the directory walk stops adding
			// paths while pending ones are removed.
			abortScan = true;

			// cancel the currently processed scan jobs
			foreach (var scanAgent in scanAgents)
			{
                // Aborts each agent's scanner in turn.
                scanAgent.Scanner.AbortScan();
			}

			// remove pending scan jobs from the queue
			string currentJob;
			// TryTake without a timeout returns false as soon as the queue is empty, so this loop
			// only discards what is pending now.
			while (scanJobs.TryTake(out currentJob))
			{
				Interlocked.Decrement(ref queuedJobs);
			}
		}

		/// <summary>
		/// This property is only used by the unit test cases and shall never be used productively.
		/// </summary>
		internal List<ScannerAgent> ScanAgents { get { return scanAgents; } }

		/// <summary>
		/// Disposes this instance. Called when consumer calls dispose() or the using-statement ends.
		/// </summary>
		public void Dispose()
		{
			// stop the agent tasks
			for (int i = 0; i < scanAgents.Count; i++)
			{
				// One marker per agent, the same string each time; Add may block here until agents
				// take queued paths, because the queue is bounded.
				scanJobs.Add(ScannerAgent.StopTag);
			}

			// dispose with wait, all of them to finish processing the current scan job
			scanAgents.ForEach( scanAgent => { scanAgent.Dispose(); } );
		}

		/// <summary>
		/// Blocks until all agents are finished with their scanning jobs.
		/// We want to prevent the consumer from accessing inactive scanner instances.
		/// </summary>
		private void WaitUntilAgentsFinished()
		{
			while (true)
			{
				// Counts, not the queue and the scanners' state: an empty queue with no scanner
				// busy can still mean an agent has taken a path and not yet started scanning it.
				if (scanAgents.Sum(scanAgent => scanAgent.Scanned) >= Interlocked.Read(ref queuedJobs))
				{
					return;
				}
				// Polls every 100 ms, so a finished scan is noticed up to that much later.
				Thread.Sleep(100);
			}
		}

		/// <summary>
		/// Enqueues a job, unless the scan was aborted.
		/// </summary>
		/// <param name="filePath">File to enqueue.</param>
		private Status ScanFileWithAbort(string filePath)
		{
			// While an abort is in effect the path is dropped, and the caller still gets Success.
			bool queued = false;
			while (!abortScan && !(queued = scanJobs.TryAdd(filePath, 100)))
			{
			}
			if (queued)
				Interlocked.Increment(ref queuedJobs);
			// Always Success, whether the path was queued or dropped.
			return Status.Success;
		}

        private void ReportException(Exception ex)
        {
            // Errors from the directory walk use the same error handlers as scanner errors, with
            // the pool as sender.
            errorHandler.SafeInvoke(this, new ErrorEventArgs(new ErrorData { Exception = ex}));
        }
	}
}
