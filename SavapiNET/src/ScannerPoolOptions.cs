/*
 * Lets options set on the pool reach every scanner: a string set is passed to each scanner's
 * options in turn, and a string get reads the first scanner's value only.
 */
using System;
using System.Collections.Generic;

namespace SavapiNET
{
	/// <summary>
	/// Implements the SAVAPI options for the scanner pool.
	/// </summary>
	public class ScannerPoolOptions : SavapiOptions
	{
		/// <summary>
		/// Gets a list of references to the options of all scanner instances which are running in the pool.
		/// </summary>
		List<SavapiOptions> scannerOptions = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="ScannerPoolOptions"/> class.
		/// </summary>
		/// <param name="scannerOptions">List of references to all the scanner pool's scanner instances.</param>
		public ScannerPoolOptions(List<SavapiOptions> scannerOptions) : base(IntPtr.Zero)
		{
			// The base is given IntPtr.Zero; the string get and set overrides below use the stored
			// per-scanner options instead.
			this.scannerOptions = scannerOptions;
		}

		/// <summary>
		/// Returns the specified option. As all scanners are synchronized when the setter is called, we can retrieve the option
		/// from the first instance.
		/// </summary>
		/// <param name="option">The option.</param>
		/// <param name="initialBufferSize">Initial size of the buffer.</param>
		/// <returns>The option's value.</returns>
		internal override string SavapiGetString(Options option, uint initialBufferSize)
		{
			// An empty or null list throws, so the pool must have at least one scanner for any
			// option access.
			if (scannerOptions == null || scannerOptions.Count == 0)
			{
				throw new ArgumentException();
			}
			// This matches the others only as long as every set went through SavapiSetString
			// below.
			return scannerOptions[0].SavapiGetString(option, initialBufferSize);
		}

		/// <summary>
		/// Sets the specified option. The option is set for all scanner instances in the pool.
		/// </summary>
		/// <param name="option">The option.</param>
		/// <param name="value">The value.</param>
		internal override void SavapiSetString(Options option, string value)
		{
			if (scannerOptions == null || scannerOptions.Count == 0)
			{
				throw new ArgumentException();
			}
			// Sets in list order; if one scanner throws, the scanners after it keep their old
			// value.
			scannerOptions.ForEach(o => { o.SavapiSetString(option, value); });
		}
	}
}
