namespace SavapiNET
{
	/// <summary>
	/// Specifies the scan mode for AVE for CP (APC). Can be <see cref="CheckOnly"/> or <see cref="ModeFull"/>.
	/// Use CheckOnly for file access limitation and AVE for Content Protect, use ModeFull in all other cases.
	/// </summary>
	/// <seealso cref="SavapiOptions.ApcScanMode"/>
	public enum ApcScanMode
	{
		/// <summary>
		/// File access limitation and Dalrotia Virus and Exploit Protection for Content Protection.
		/// </summary>
		CheckOnly = 1,

		/// <summary>
		/// Normal operation mode for a new file.
		/// </summary>
		ModeFull = 2
	}
}
