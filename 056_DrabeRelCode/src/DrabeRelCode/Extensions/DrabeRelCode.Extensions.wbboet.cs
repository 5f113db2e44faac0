namespace DrabeRelCode.Extensions
{
	/// <summary>
	///             Represents a selection criterion, or match rule, for files.
	///             </summary>
	/// <remarks>
	///             The criterion determines whether a particular file or directory should be selected for some operation.
	///             Derived classes select by size, by time or by name.
	/// </remarks>
	internal abstract class wbboet
	{
		private bool includeDirectories;

		/// <summary>
		///             Evaluates the criterion against a given file or directory.
		///             </summary>
		/// <param name="fileName">The name of the file or directory to evaluate.</param>
		/// <returns>
		///             Returns true if the file or directory meets the criterion
		///             as specified by this object, and false otherwise.
		///             </returns>
		internal abstract bool xdpjhx(string fileName);

		/// <summary>
		///             Evaluates the criterion against an archive entry.
		///             </summary>
		/// <param name="entry">The entry to evaluate.</param>
		/// <returns>
		///             Returns true if the entry meets the criterion
		///             as specified by this object, and false otherwise.
		///             </returns>
		internal abstract bool xdpjhx(wbbohf entry);

		/// <summary>
		///             Returns true if the criterion is intended to apply to directories; false
		///             if it applies only to non-directories.
		///             </summary>
		internal virtual bool byidpj
		{
			get
			{
				return includeDirectories;
			}

			set
			{
				includeDirectories = value;
			}
		}

		/// <summary>
		///             Writes trace output when the SelectorTrace symbol is defined. The selector trace is used for debugging.
		///             </summary>
		/// <param name="messageFormat"></param>
		/// <param name="args"></param>
		[System.Diagnostics.Conditional("SelectorTrace")]
		protected static void iejmdk(string messageFormat, params object[] args)
		{
		}
	}
}
