/*
 * Starts the update tool from the SDK bin path as a hidden console process, turns each line it
 * prints into a SavapiUpdateProgress raised through OnUpdateProgress, and raises UpdateFinished
 * with the tool's exit code when the process exits. A full update that exits with code 0 also
 * reloads the engine on a thread-pool thread, guarded so only one reload runs at once. The
 * _updater field holds the process of the latest call, and UpdateRunning and CancelUpdate act on
 * it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace SavapiNET
{
	/// <summary>
	/// Provides the functionality to update the engine.
	/// </summary>
	public class Updater
	{
		[DllImport("kernel32.dll", SetLastError = true)]
		static extern bool GenerateConsoleCtrlEvent(ConsoleCtrlEvent sigevent, int dwProcessGroupId);

		/// <summary>
		/// Holds the update process id while a reload is running and 0 otherwise; used only through
		/// Interlocked to let one reload run at a time.
		/// </summary>
		int currentUpdateProcessId;

		/// <summary>
		/// User defined event handler delegate. Is raised for each progress line of the update tool.
		/// </summary>
		/// <param name="progress">The parsed update progress.</param>
		public delegate void UpdateProgress(SavapiUpdateProgress progress);

		/// <summary>
		/// For console update notifiziation
		/// </summary>
		public event EventHandler<UpdateFinishedEventArgs> UpdateFinished;

		/// <summary>
		/// For console update notifiziation
		/// </summary>
		public event UpdateProgress OnUpdateProgress;

		/// <summary>
		/// Updates the engine. The updating is executed by a console application. This method is treated
		/// synchronous - it returns after the updating has finished. This method should be run on
		/// a thread which is not blocked.
		/// </summary>
		public void UpdateEngine()
		{
			// Full update: not check-only and not from the custom action, so a successful exit
			// triggers an engine reload; each run gets a new GUID in its log file name.
			string programPath = Path.Combine(Savapi.SavapiSdkBinPath, "avupdate.exe");

            UpdateEngine(programPath, string.Format("--config=avupdate-savapilib-engine.conf --check-product  --show-progress --log-file=avupdate{0}.log", Guid.NewGuid()), false, false);
		}
		
		public void UpdateEngineCustomAction()
		{
			// Same arguments as UpdateEngine(); the custom-action flag makes the exit handler
			// report the result without reloading the engine.
			string programPath = Path.Combine(Savapi.SavapiSdkBinPath, "avupdate.exe");

			UpdateEngine(programPath, string.Format("--config=avupdate-savapilib-engine.conf --check-product  --show-progress --log-file=avupdate{0}.log", Guid.NewGuid()), false, true);
		}

		/// <summary>
		/// Checks whether there is an update-package available for the engine.
		/// </summary>
		public void CheckOnly()
		{
			string programPath = Path.Combine(Savapi.SavapiSdkBinPath, "avupdate.exe");

			// Check-only run with its own arguments; passing checkOnly true means no reload
			// follows the exit.
			UpdateEngine(programPath, string.Format("--config=avupdate-savapilib-engine.conf --check-if-update-available --skip-master-file --log-file=avupdate{0}.log", Guid.NewGuid()), true, false);
		}

		/// <summary>
		/// Updates the engine.
		/// </summary>
		/// <param name="programPath">The program path.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="checkOnly">Flag whether update or check only</param>
		/// <param name="fromCustomAction">Flag whether called from Update Engine Custom Action</param>
		public void UpdateEngine(string programPath, string parameters, Boolean checkOnly, Boolean fromCustomAction)
        {
            // cleanup log files
            try
            {
                // Deletes the log files of earlier runs before starting; a file that cannot be
                // deleted is skipped, and a failure reading the directory skips the whole cleanup.
                var savapisdkbindir = new DirectoryInfo(Savapi.SavapiSdkBinPath.Replace('\\', Path.DirectorySeparatorChar));
                foreach (var file in savapisdkbindir.EnumerateFiles("avupdate*.log"))
                {
                    try {
                        file.Delete(); 
                    }
                    catch {}
                }
            }
            catch {}

			// Standard output is redirected so its lines can be parsed into progress reports,
			// which requires UseShellExecute false.
			var startInfo = new ProcessStartInfo
			{
				// Mono starts processes without mapping backslashes, so they become separators.
				FileName = programPath.Replace('\\', Path.DirectorySeparatorChar),
				Arguments = " " + parameters,
				WindowStyle = ProcessWindowStyle.Hidden,
				WorkingDirectory = Savapi.SavapiSdkBinPath.Replace('\\', Path.DirectorySeparatorChar),
				RedirectStandardOutput = true,
				RedirectStandardInput = true,
				UseShellExecute = false,
				CreateNoWindow = true,
			};

			// Each call replaces _updater, so UpdateRunning and CancelUpdate act on the most
			// recently started process.
			_updater = Process.Start(startInfo);
			if (_updater == null)
			{
				throw new Exception(string.Format("Could not start {0} {1}.", programPath, parameters));
			}
			_updater.OutputDataReceived += OnOutputDataReceived;
			// The handler is attached before asynchronous reading starts so no line is missed; the
			// method returns right after setting up the handlers, and completion is reported
			// through UpdateFinished.
			_updater.BeginOutputReadLine();

			var process = _updater;
			_updater.Exited += (param0, param1) => 
			{
				// Called from the custom action: the exit code is reported and the method returns,
				// so no reload is started.
				try 
				{
					// called from the custom action: only report the result
					if (fromCustomAction)
					{
						if (UpdateFinished != null)
						{
							UpdateFinished(this, new UpdateFinishedEventArgs((UpdateResult)process.ExitCode));
						}
						return;
					}

                    // The reload is started only for a full update that exited with code 0.
                    if (!checkOnly && process.ExitCode == 0)
                    {
                        // The reload runs on the thread pool, so UpdateFinished below is raised
                        // without waiting for it and can arrive before the reload ends.
                        ThreadPool.QueueUserWorkItem((o) =>
                            {                                                                                                
                                // Writes this process id only if the field is 0; a nonzero prior
                                // value means another reload is running, and this one is skipped.
                                if (Interlocked.CompareExchange(ref currentUpdateProcessId, process.Id, 0) != 0)
                                {
                                    return;
                                }
				                 
				                try
				                {
					                if (Savapi.IsInitialized)
					                {
										Savapi.ReloadEngine();
					                }
				                }
				                catch { }
                                                                                       
                                // Resets the guard so a later update can reload again.
                                Interlocked.Exchange(ref currentUpdateProcessId, 0);
                            });
                    }
				}
				catch 
				{ 
					// Any exception in the block above is reported as UpdateResult.Error instead
					// of the exit code.
					if (UpdateFinished != null)
					{
						UpdateFinished(this, new UpdateFinishedEventArgs(UpdateResult.Error));
					}
					return;
				}
				// The exit code is cast directly to UpdateResult, so exit code 0 becomes the enum
				// value 0.
				if (UpdateFinished != null)
				{
					UpdateFinished(this, new UpdateFinishedEventArgs((UpdateResult)process.ExitCode));
				}
			};
			// Exited is only raised when EnableRaisingEvents is true; it is set after the handler
			// is attached, so a tool that has already ended still reports.
			_updater.EnableRaisingEvents = true;
		}

		/// <summary>
		/// Executes the ouput parsing.
		/// </summary>
		/// <param name="sender">The process.</param>
		/// <param name="args">The received console line.</param>
		void OnOutputDataReceived(object sender, DataReceivedEventArgs args)
		{
			// Data is null at the end of the stream; null and empty lines produce no progress
			// report.
			var consoleOut = args.Data;
			if (string.IsNullOrEmpty(consoleOut))
			{
				return;
			}

			int startBracket;
			int endBracket;
			// Finds the first bracket pair; with no pair (no brackets, or no ']' after the '[')
			// both are 0, so the bracket fields are read from an empty string and the tail is the
			// line from its second character.
			GetBracketPositions(consoleOut, out startBracket, out endBracket);
			if (endBracket < startBracket) startBracket = endBracket = 0;

			// Example line "42% [5/999 file.dat (17%)] 120 kb/s 1m 5s": PercentDone 42, bracket
			// part "5/999 file.dat (17%)" gives 5, 999, "file.dat" and 17, and the tail "120 kb/s
			// 1m 5s" gives speed 120, unit "kb/s" and 65 seconds.
			var progress = new SavapiUpdateProgress
			{
				PercentDone = GetFullPercentage(consoleOut),
				FilenumberCurrent = GetFilenumberCurrent(consoleOut.Substring(startBracket, endBracket - startBracket)),
				FilenumberOutOf = GetFilenumberOutOf(consoleOut.Substring(startBracket, endBracket - startBracket)),
				Filename = GetFileName(consoleOut.Substring(startBracket, endBracket - startBracket)),
				PercentCurrentFile = GetPercentCurrentFile(consoleOut.Substring(startBracket, endBracket - startBracket)),
				Speed = GetSpeed(consoleOut.Substring(endBracket + 1).Trim()),
				SpeedUnit = GetSpeedUnit(consoleOut.Substring(endBracket + 1).Trim()),
				RemainingTime = GetRemainingCurrentFile(consoleOut.Substring(endBracket + 1).Trim())
			};

			if (OnUpdateProgress != null)
			{
				OnUpdateProgress(progress);
			}
		}

		/// <summary>
		/// Gets the remaining time for the current file.
		/// </summary>
		/// <param name="consoleSubstring">The console substring.</param>
		/// <returns>The remaining time.</returns>
		TimeSpan GetRemainingCurrentFile(string consoleSubstring)
		{
			// Sums the unit-tagged numbers after the first two spaces; for "120 kb/s 1m 5s" it
			// reads "1m 5s", adds 60 for 1m and 5 for 5s, and returns 65 seconds.
			var countWhitespace = 0;
			var seconds = 0;
			var currentNumber = new StringBuilder();

			try
			{
				for (var i = 0; i < consoleSubstring.Length; i++)
				{
					// The first two spaces are taken to end the speed and its unit; all characters
					// before them are skipped.
					if (countWhitespace < 2)
					{
						if (consoleSubstring[i].Equals(' '))
						{
							countWhitespace++;
						}
						continue;
					}

					if (char.IsNumber(consoleSubstring[i]))
					{
						currentNumber.Append(consoleSubstring[i]);
						continue;
					}

					// Any non-digit ends the current number; only d, h, m and s add it, and any
					// other character, such as a space, discards the digits read so far.
					var timeFlag = consoleSubstring[i];
					var numberBuffer = currentNumber.ToString();
					currentNumber.Length = 0;
					currentNumber.Capacity = 0;

					switch (timeFlag)
					{
						case 'd':
						case 'h':
						case 'm':
						case 's':
							{
								int value;
								// A unit letter with no digits before it gives an empty buffer,
								// TryParse fails and that unit adds nothing.
								var parsed = int.TryParse(numberBuffer, out value);
								if (parsed)
								{
									seconds += CalculateSeconds(timeFlag, value);
								}
							}
							break;
					}
				}
				return TimeSpan.FromSeconds(seconds);
			}
			catch
			{
				return TimeSpan.FromSeconds(0);
			}
		}

		/// <summary>
		/// Calculates the seconds.
		/// </summary>
		/// <param name="current">The time unit flag.</param>
		/// <param name="value">The number of units.</param>
		/// <returns>The number of seconds.</returns>
		static int CalculateSeconds(char current, int value)
		{
			switch (current)
			{
				case 'd':
					// For example 2d gives 24 * 60 * 60 * 2 = 172800 seconds.
					return 24 * 60 * 60 * value;
				case 'h':
					return 60 * 60 * value;
				case 'm':
					return 60 * value;
				case 's':
					return value;
			}
			return 0;
		}

		/// <summary>
		/// Gets the speed unit.
		/// </summary>
		/// <param name="consoleSubstring">The console substring.</param>
		/// <returns>The speed unit.</returns>
		string GetSpeedUnit(string consoleSubstring)
		{
			try
			{
				// Splits on single spaces, so two spaces in a row give an empty second entry and
				// an empty unit.
				var speedUnit = consoleSubstring.Split(' ');
				if (speedUnit.Length > 1)
				{
					return speedUnit[1];
				}
				return "";
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Gets the speed of the transfer.
		/// </summary>
		/// <param name="consoleSubstring">The console substring.</param>
		/// <returns>The speed.</returns>
		int GetSpeed(string consoleSubstring)
		{
			try
			{
				// A tail that does not start with a digit gives a speed of 0.
				return GetLeadingNumber(consoleSubstring);
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Gets the percent current file.
		/// </summary>
		/// <returns>The percentage of the current file.</returns>
		int GetPercentCurrentFile(string consoleSubstring)
		{
			try
			{
				// The number right after the first '(' is taken; with no '(' the result is 0.
				for (var i = 0; i < consoleSubstring.Length; i++)
				{
					if (consoleSubstring[i].Equals('('))
					{
						return GetLeadingNumber(consoleSubstring.Substring(i + 1));
					}
				}
				return 0;
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Gets the name of the file.
		/// </summary>
		/// <returns>The file name.</returns>
		string GetFileName(string consoleSubstring)
		{
			var wordStarted = false;
			var buffer = new StringBuilder();
			try
			{
				// Skips to the first space, then collects characters until the next space; "5/999
				// file.dat (17%)" gives "file.dat", and text without a space gives "".
				for (var i = 0; i < consoleSubstring.Length; i++)
				{
					if (!wordStarted)
					{
						if (!consoleSubstring[i].Equals(' '))
						{
							continue; // try to find first character of file name
						}
					}

					if (!wordStarted)
					{
						wordStarted = true; // this was the whitespace before file name
					}
					else
					{
						if (consoleSubstring[i].Equals(' '))
						{
							break; // boundary found
						}
						buffer.Append(consoleSubstring[i]);
					}
				}
				return buffer.ToString();
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Gets the files out of.
		/// </summary>
		/// <param name="consoleSubstring">The part in brackets [5/999]</param>
		/// <returns>The total number of files.</returns>
		int GetFilenumberOutOf(string consoleSubstring)
		{
			try
			{
				for (var i = 0; i < consoleSubstring.Length; i++)
				{
					// The number right after the first '/' is the total; "5/999" gives 999.
					if (consoleSubstring[i].Equals('/'))
					{
						return GetLeadingNumber(consoleSubstring.Substring(i + 1));
					}
				}
				return 0;
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Gets the array index of the current file.
		/// </summary>
		/// <param name="consoleSubstring">The part in brackets.</param>
		/// <returns>The number of the current file.</returns>
		int GetFilenumberCurrent(string consoleSubstring)
		{
			try
			{
				// Reads the number at the start of the bracket part; "5/999" gives 5.
				if (string.IsNullOrEmpty(consoleSubstring))
				{
					return 0;
				}
				return GetLeadingNumber(consoleSubstring);
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Gets the positions of brackets in console's out.
		/// </summary>
		/// <param name="consoleOut">Line from console</param>
		/// <param name="startBracket">Start index (excluding start bracket)</param>
		/// <param name="endBracket">End index (excluding end bracket)</param>
		void GetBracketPositions(string consoleOut, out int startBracket, out int endBracket)
		{
			startBracket = 0;
			endBracket = 0;

			try
			{
				// Stops at the first point where both a '[' and a later ']' have been seen; a ']'
				// at index 0 does not count, since 0 means not found.
				for (var i = 0; i < consoleOut.Length; i++)
				{
					if (consoleOut[i].Equals('['))
					{
						// Stores the index after '[', so the bracket content begins at
						// startBracket and ends before endBracket.
						startBracket = i + 1;
					}
					else if (consoleOut[i].Equals(']'))
					{
						endBracket = i;
					}

					if (startBracket > 0 && endBracket > 0)
					{
						break;
					}
				}
			}
			catch
			{
				// Just use the startBracket or EndBracket == 0 defaults.
			}
		}

		/// <summary>
		/// Gets the percentage from console.
		/// </summary>
		/// <param name="consoleOut">Line from console</param>
		/// <returns>The overall percentage.</returns>
		int GetFullPercentage(string consoleOut)
		{
			try
			{
				if (string.IsNullOrEmpty(consoleOut))
				{
					return 0;
				}
				// The overall percentage is the number at the very start of the line; a line
				// starting with any other character gives 0.
				return GetLeadingNumber(consoleOut);
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// If the string starts with a number - parse it and return it.
		/// Else it return 0.
		/// </summary>
		/// <param name="str">Probably contains a number at the beginning.</param>
		/// <returns>The leading number or 0.</returns>
		int GetLeadingNumber(string str)
		{
			var leadingNumber = new StringBuilder();
			// Collects characters while char.IsNumber holds; a digit string outside the int range,
			// such as 99999999999, fails TryParse and gives 0, as does a string with no leading
			// digit.
			for (var i = 0; i < str.Length; i++)
			{
				if (!char.IsNumber(str[i]))
				{
					break;
				}
				leadingNumber.Append(str[i]);
			}

			int number;
			var parsed = int.TryParse(leadingNumber.ToString(), out number);
			return !parsed ? 0 : number;
		}

		/// <summary>
		/// Flag whether file is signed from Dalrotia
		/// </summary>
		/// <param name="filePath">Binary to check</param>
		/// <returns>True if signed by Dalrotia, else false.</returns>
		static bool IsDalrotiaSignedFile(string filePath)
		{
			X509Certificate x509Certificate;
			try
			{
				// CreateFromSignedFile throws for a file without an Authenticode signature, which
				// gives false; otherwise the signer's subject is checked for a fixed substring.
				x509Certificate = X509Certificate.CreateFromSignedFile(filePath);
			}
			catch(Exception)
			{
				return false;
			}
			return x509Certificate.Subject.Contains("Dalrotia");
		}

		/// <summary>
		/// Returns true iff the updater is running.
		/// </summary>
		public bool UpdateRunning
		{
			// Reads the process from the latest update call; false before any run.
			get { return _updater != null && !_updater.HasExited; }
		}

		/// <summary>
		/// Cancels the running update process.
		/// </summary>
		public void CancelUpdate()
		{
			// WaitForExit after Kill means the process has ended when this returns; its Exited
			// handler still runs and reports the exit code.
			if (UpdateRunning)
			{
				_updater.Kill();
				_updater.WaitForExit();
			}
		}

		Process _updater;
	}
}
