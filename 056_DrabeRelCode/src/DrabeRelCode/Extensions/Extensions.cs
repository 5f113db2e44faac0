/*
 * Defines exceptions that carry a short error code, with message text taken from kysyuu.chgloe,
 * plus an end-of-stream exception with a fixed message and a base class whose static constructor
 * builds one shared kytavn entry.
 */
using System;
using System.Runtime.CompilerServices;
using haardr;
namespace DrabeRelCode.Extensions
{
	internal sealed class DetailedCodeException:   kysyzs
	{
		
		protected readonly short errorCode;
		
		/// <summary>
		/// Starts from the code's text; a non-null detail gets the kytdko.bpqyoa result and then
		/// the detail appended, while a null detail leaves the code's text alone.
		/// </summary>
		private static string BuildMessage(short code,   string detail)
		{
			string message = kysyuu.chgloe(code);
			
			if (detail != null)
			{
				message += kytdko.bpqyoa("", 58239) + detail;
			}
			
			return message;
		}
		
		public DetailedCodeException(short code):   this(code,   (String)null)
		{
		}
		
		
		public DetailedCodeException(short code,   string detail):   this(code,   detail,   null)
		{
		}
		
		public DetailedCodeException(short code,   Exception innerException):   this(code,   (String)null,   innerException)
		{
		}
		
		/// <summary>
		/// Every other constructor chains here, so errorCode is always set; BuildMessage is static
		/// because it must run before the base constructor.
		/// </summary>
		public DetailedCodeException(short code,   string detail,   Exception innerException):   base(DetailedCodeException.BuildMessage(code,   detail),   innerException)
		{
			
			this.errorCode = code;
		}
		
		public short ErrorCode
		{
			
			get
			{
				return this.errorCode;
			}
		}
	}
}
namespace DrabeRelCode.Extensions
{
	internal sealed class CodeException:   kysyzs
	{
		
		protected readonly short errorCode;
		
		/// <summary>
		/// Takes no detail or inner exception, so the message is only the code's text.
		/// </summary>
		public CodeException(short code):   base(kysyuu.chgloe(code))
		{
			
			this.errorCode = code;
		}
		
		public short ErrorCode
		{
			
			get
			{
				return this.errorCode;
			}
		}
	}
}
namespace DrabeRelCode.Extensions
{
	internal sealed class UnexpectedEndOfStreamException:   System.IO.EndOfStreamException
	{
		
		public UnexpectedEndOfStreamException():   base(kytdko.bpqyoa("", 62373))
		{
		}
	}
}
namespace DrabeRelCode.Extensions
{
	internal abstract class SharedEntryBase
	{
		
		public static readonly kytavn DefaultEntry;
		
		static SharedEntryBase()
		{
			
			// Runs once, before DefaultEntry is first read or a derived instance is created.
			SharedEntryBase.DefaultEntry = kytazz.dgdqfr.eucbnr(kytdko.bpqyoa("", 63705));
		}
		
		protected SharedEntryBase()
		{
		}
	}
}
