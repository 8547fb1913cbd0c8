/*
 * Carries the update tool's result to UpdateFinished handlers; the integer property is computed
 * from the public UpdateResult field on every read, so it follows any later change to that field.
 */
using System;

namespace SavapiNET
{
	/// <summary>
	/// Provides data for the update finished event.
	/// </summary>
	public class UpdateFinishedEventArgs : EventArgs
	{
		/// <summary>
		/// The result of the update and whether the resources have been updated.
		/// The update result as int.
		/// </summary>
		public int UpdateResultAsInt { get { return (int)UpdateResult; } }

		/// <summary>
		/// The result of the update and whether the resources have been updated.
		/// </summary>
		public UpdateResult UpdateResult;

        /// <summary>
		/// Initializes a new instance of the <see cref="UpdateFinishedEventArgs"/> class.
		/// </summary>
		/// <param name="updateResult">The update result.</param>
		public UpdateFinishedEventArgs(UpdateResult updateResult)
		{
			UpdateResult = updateResult;
		}
	}
}
