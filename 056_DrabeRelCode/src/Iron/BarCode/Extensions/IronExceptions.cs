/*
 * Defines the library's exception types, most of them thin subclasses of IronException that only
 * pass a message and an optional inner exception to the base constructors. IronOperationException
 * and IronBaseException derive straight from Exception, so a handler catching IronException does
 * not catch them. IronPdfFilePathException wraps its one-argument message in a fixed sentence.
 * IronInputStreamNotFoundException can carry package, version and environment details, which its
 * Message property formats into a multi-line report.
 */
using System;

namespace Iron.BarCode.Extensions
{
	class IronInvalidPathException : IronException
	{
		public IronInvalidPathException(string message)
			: base(message)
		{
		}

		public IronInvalidPathException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}

	class IronInvalidFormatException : IronException
	{
		public IronInvalidFormatException(string message)
			: base(message)
		{
		}

		public IronInvalidFormatException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}

	class IronInputStreamNotFoundException : IronException
	{
		private readonly string packageName;
		private readonly System.Version requiredVersion;
		private readonly System.Version foundVersion;
		private readonly cnthrg environment;

		public IronInputStreamNotFoundException(string message)
			: base(message)
		{
		}

		public IronInputStreamNotFoundException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// No base arguments are passed, so IronException() runs and base.Message is the runtime's
		/// default text; the Message override replaces it once any of these four values is
		/// non-null.
		/// </summary>
		public IronInputStreamNotFoundException(string packageName, System.Version requiredVersion, System.Version foundVersion, cnthrg environment)
		{
			this.packageName = packageName;
			this.requiredVersion = requiredVersion;
			this.foundVersion = foundVersion;
			this.environment = environment;
		}

		/// <summary>
		/// When the detail constructor was used this text replaces the base message; with the
		/// message-only constructors the fields are null and the supplied message is returned.
		/// </summary>
		public override string Message
		{
			get
			{
				if (packageName == null && requiredVersion == null && foundVersion == null && environment == null)
				{
					return base.Message;
				}
				string a = "";
				// With packageName "Pkg", required 2.1 and found 1.0 this gives "Pkg 2.1 1.0"; a
				// null argument formats as empty, leaving its separating space.
				string b = string.Format("{0} {1} {2}", packageName, requiredVersion, foundVersion);
				string c = "\tYou can obtain a product support key by visiting https://licensing.example/";
				string d = "\n\n\tNeed help? Contact support@vendor.example";
				// When environment is null both conditional calls yield null, which concatenation
				// treats as empty, so e is just "/".
				string e = environment?.wvwbts() + "/" + environment?.wvwbtt();
				string f = "\n\t\tOS:" + e + "\n\t==================================================";
				string g = "\n\n";
				// The parts are joined with no separators, so the text opens with the package line
				// and ends with the OS line, with the blank-line string g before each later
				// section.
				string[] h = new string[]
				{
					a,
					b,
					g,
					c,
					g,
					d,
					g,
					f
				};
				a = string.Concat(h);
				return a;
			}
		}
	}

	class IronHelperException : IronException
	{
		public IronHelperException(string message)
			: base(message)
		{
		}

		public IronHelperException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}

	class IronException : Exception
	{
		public IronException()
		{
		}

		public IronException(string message)
			: base(message)
		{
		}

		public IronException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}

	class IronPdfFilePathException : IronException
	{
		/// <summary>
		/// Only this constructor quotes the text and appends the help sentence, e.g. C:x becomes
		/// "C:x" is not a supported path format...; the two-argument form passes the message
		/// through unchanged.
		/// </summary>
		public IronPdfFilePathException(string message)
			: base("\"" + message + "\" is not a supported path format. If you get stuck, please email support and quote this technical reference: KB-InvalidFilepath")
		{
		}

		public IronPdfFilePathException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}

	class IronOperationException : Exception
	{
		public IronOperationException()
		{
		}

		public IronOperationException(string message)
			: base(message)
		{
		}

		public IronOperationException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}

	class IronRenderException : IronException
	{
		public IronRenderException(string message)
			: base(message)
		{
		}

		public IronRenderException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}

	class IronIntoException : IronException
	{
		public IronIntoException(string message)
			: base(message)
		{
		}

		public IronIntoException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}

	class IronBaseException : Exception
	{
		public IronBaseException()
		{
		}

		public IronBaseException(string message)
			: base(message)
		{
		}

		public IronBaseException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
