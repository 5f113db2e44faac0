/*
 * Represents a native library location that is simply an existing directory, so nothing is copied
 * or removed. Name, Path, ActualPath and dibkwu all return the constructor's path, Assembly is
 * always null, IsDeployed only checks that the directory exists, and Deploy and Cleanup do
 * nothing.
 */
using System;
using System.Reflection;

namespace Iron.BarCode.Extensions
{
	internal class cnthrb : cnthqw
	{
		private readonly string identifier;
		private readonly string directoryPath;

		public Assembly Assembly
		{
			get
			{
				return null;
			}
		}

		public string Name
		{
			get
			{
				return this.Path;
			}
		}

		public string Path
		{
			get
			{
				return this.directoryPath;
			}
		}

		/// <summary>
		/// Virtual, so a subclass can report a different location while Path stays the constructor
		/// value.
		/// </summary>
		public virtual string ActualPath
		{
			get
			{
				return this.Path;
			}
		}

		public bool IsDeployed
		{
			get
			{
				// A null path gives false here rather than throwing.
				return System.IO.Directory.Exists(this.Path);
			}
		}

		public string dibkwu
		{
			get
			{
				return this.identifier;
			}
		}

		public cnthrb(string path)
		{
			identifier = path;
			directoryPath = path;
		}

		public void Cleanup()
		{
		}

		public void Deploy()
		{
		}

		/// <summary>
		/// Combines the path, the inner exception's message, runtime-identifier guidance and a hint
		/// through cnthrh.ylawfj. inner is dereferenced, so it must not be null.
		/// </summary>
		public string ldeevg(Exception inner)
		{
			string text = "Could not deploy native package from the Directory '" + this.Path + "'. Please verify that all Native Binary Assets are referenced in your project. INFO: " + inner.Message + "\n";
			string details = "If this is the case, please see\r\n\t\t\t\thttps://docs.microsoft.com/en-us/aspnet/core/host-and-deploy/runtime-identifiers?view=aspnetcore-6.0\r\n\t\t\t\tto ensure your dependencies and your assemblies are built using the correct runtime-identifier\r\n\t\t\t\tto match your deployment target.";
			string hint = cntiij.hvdwhf(45900);
			string message = cnthrh.ylawfj(text, details, hint, null);
			return message;
		}

		public override string ToString()
		{
			// The null-path entry that cnthqv yields on Linux or Mono prints as "[unmanaged]".
			if (this.Path == null)
			{
				return "[unmanaged]";
			}
			return this.Path ?? "";
		}
	}
}
