/*
 * Holds one scan schedule and works out what a scan covers. ScanTask carries the start time,
 * weekday flags and launch arguments, and builds its scheduler task name from a shared prefix plus
 * ScheduleID. ScanType pairs a scan kind with its folder list: SetScanType clears the list, then
 * fills it from all ready drives, a quick-scan set or a saved list file chosen by schedule id, and
 * records the kind last. StringToTypeOfScan maps scan-type text to a kind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using SpyBotVeto;
using System.Windows.Forms;
using Setup;
using Microsoft.Win32.TaskScheduler;

namespace Helper
{
	/// <summary>
	/// Data class for storing scan schedule information
	/// </summary>
	public class ScanTask
	{
		public ScanType ScanType;
		public DateTime StartDt;
		public int ScheduleID;
		public String RunPath;
		public String Arguments;
		public Boolean Sunday;
		public Boolean Monday;
		public Boolean Tuesday;
		public Boolean Wednesday;
		public Boolean Thursday;
		public Boolean Friday;
		public Boolean Saturday;
		public Guid Guid;
		public Boolean Enabled = true;

		public ScanTask(bool forceFullScan = false)
		{
			// Without the flag, ScanType and Arguments stay null.
			if (forceFullScan)
			{
				ScanType = new ScanType(AvSrvEngine.TypeOfScan.Full);
				// The form the scheduler's parser reads back: four tokens, the third the kind
				// (StringToTypeOfScan's words) and the fourth the schedule's Guid.
				Arguments = "/minimize scheduler Full " + Guid.Empty;
			}
		}

		/// <summary>
		/// Internal Task Scheduler Task Name
		/// </summary>
		public String TaskName
		{
			get
			{
				// ScheduleID 7 gives the prefix followed by "7", so each ID maps to exactly one
				// task name.
				return String.Format(@"{0}{1}", ScheduledTasks.ScanTaskNamePrefix, ScheduleID);
			}
		}
	} // class ScanTask

	#region ScanType class
	public class ScanType
	{
		private List<string> s_Folders;
		private AvSrvEngine.TypeOfScan eScanToPerform;

		public ScanType(AvSrvEngine.TypeOfScan value) : this(value, Guid.Empty)
		{
		}

		/// <summary>
		/// Quick, Full and Custom fill Folders (a custom scan from the list file of schedule sid, or
		/// the shared one for Guid.Empty); other kinds start with an empty list for the caller to fill.
		/// </summary>
		public ScanType(AvSrvEngine.TypeOfScan value, Guid sid)
		{
			s_Folders = new List<string>();
			if (value == AvSrvEngine.TypeOfScan.Quick || value == AvSrvEngine.TypeOfScan.Full || value == AvSrvEngine.TypeOfScan.Custom)
				SetScanType(value, sid);
			else
				ScanToPerform = value;
		}

		public List<string> Folders
		{
			get { return s_Folders; }
			set { s_Folders = value; }
		}

		public AvSrvEngine.TypeOfScan ScanToPerform
		{
			get { return eScanToPerform; }
			set { eScanToPerform = value; }
		}

		private void SetScanType(AvSrvEngine.TypeOfScan value, Guid sid)
		{
			// Clearing first makes each call replace the list rather than add to it.
			Folders.Clear();

			if (value == AvSrvEngine.TypeOfScan.Full)
				AddAllDrives(null);
			else if (value == AvSrvEngine.TypeOfScan.Quick)
			{
				// Major version 6 and above takes Downloads from SpecialFolders; older systems
				// build Downloads under the Personal folder.
				if (Environment.OSVersion.Version.Major >= 6)
				{
					// Vista and above
					Folders.Add(SpecialFolders.GetPath(SpecialFolder.Downloads));
					Folders.Add(SpecialFolders.GetPath(SpecialFolder.Desktop));
				}
				else
				{
					Folders.Add(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
					Folders.Add(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Downloads"));
				}
				Folders.Add(Path.GetTempPath());
				// Every ready drive is also added, each with a fixed suffix and "WINDOWS"
				// appended.
				AddAllDrives("WINDOWS");
			}
			else // Custom
			{
				// An empty sid reads the shared list file; any other sid reads a per-schedule file
				// named by the prefix plus that Guid.
				String fileName = sid == Guid.Empty ? Helper.ScanFolderListFile : (Helper.ScanFolderListFileSchedulerPrefix + sid);
				LoadCustomFolder(fileName);
			}
			ScanToPerform = value;
		}

		private void LoadCustomFolder(String fileName)
		{
			string folderName;
			// A missing file leaves the list empty; otherwise every line, blank ones included,
			// becomes one entry.
			if (File.Exists(fileName))
			{
				using (TextReader tr = new StreamReader(fileName))
				{
					while ((folderName = tr.ReadLine()) != null)
						Folders.Add(folderName);
				}
			}
		}

		private void AddAllDrives(String exceptName)
		{
			DriveInfo[] drives = DriveInfo.GetDrives();
			foreach (var drv in drives)
			{
				if (drv.IsReady)
				{
					// Drives that are not ready are always skipped, and removable drives are
					// skipped unless ScanRemovableDrives is on.
					if (drv.DriveType != DriveType.Removable || Global.Settings.ScanRemovableDrives)
						Folders.Add(drv.Name + (exceptName == null ? String.Empty : @""":\"" -re \" + exceptName));
				}
			}
		}

		public static AvSrvEngine.TypeOfScan StringToTypeOfScan(String typeStr)
		{
			// Matching ignores case, so "quick" and "QUICK" both give Quick; any other text, null
			// included, falls through to the value cast from -1.
			if (String.Equals(typeStr, "Quick", StringComparison.InvariantCultureIgnoreCase))
				return AvSrvEngine.TypeOfScan.Quick;
			else if (String.Equals(typeStr, "Full", StringComparison.InvariantCultureIgnoreCase))
				return AvSrvEngine.TypeOfScan.Full;
			else if (String.Equals(typeStr, "Folders", StringComparison.InvariantCultureIgnoreCase))
				return AvSrvEngine.TypeOfScan.Custom;
			else
				return (AvSrvEngine.TypeOfScan) (-1);
		}
	}
	#endregion
}
