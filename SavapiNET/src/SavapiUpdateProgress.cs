/*
 * Plain data filled by the updater's line parser; Filesize and UpdateAvailable are never set
 * there, and the parser always overwrites SpeedUnit.
 */
using System;

namespace SavapiNET
{
	public class SavapiUpdateProgress
	{
		public int PercentDone;
		public int Speed;
		public TimeSpan RemainingTime;
		public int FilenumberCurrent;
		public int FilenumberOutOf;
		public string Filename;
		public int Filesize;
		public int PercentCurrentFile;
		public string UpdateAvailable;
		public string SpeedUnit = "kb/s";
	}
}
