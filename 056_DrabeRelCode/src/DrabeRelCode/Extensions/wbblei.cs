/*
 * Builds an exception report. The constructor checks and stores the exception and options, and
 * prepares an encryption helper when a key is given. Build gathers properties, exception details,
 * system and environment sections into one wbblfi, with each step swallowing its own failures. It
 * then wraps that data in a named body under a header, and encrypts the body's esnuyc value when
 * an encryptor is available. Content caches the string form of data until the next Build.
 */
using System;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbblei : Report
	{
		public Exception ReportedException
		{
			get
			{
				return this.exception;
			}
		}

		public override string Content
		{
			get
			{
				// The cache is reset by Build, so the string is rebuilt from the latest data.
				if (this.content == null)
				{
					this.content = this.data.ToString();
				}
				return this.content;
			}
		}

		internal wbblfi ReportData
		{
			get
			{
				return this.data;
			}
		}

		public wbblei(Exception reportedException, ExceptionReportOptions reportOptions) : base(wbblpp.rdcboz(wbbqea.ivdtrb("", 61723), wbbqdx.ivdtqr(947)))
		{
			if (reportedException == null)
			{
				throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("", 61447), wbbqdx.ivdtqr(948)));
			}
			if (reportOptions == null)
			{
				throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("", 62811), wbbqdx.ivdtqr(949)));
			}
			this.exception = reportedException;
			this.options = reportOptions;
			// A null or empty key leaves encryption null, so Build sends the body unencrypted.
			if (!string.IsNullOrEmpty(reportOptions.EncryptionKey))
			{
				this.encryption = new wbblet(reportOptions.EncryptionKey);
			}
		}

		public override void Build()
		{
			this.data = new wbblfi();
			this.data.nkcbum = this.options.Formatted;
			this.AddProperties();
			this.AddException();
			this.AddSystem();
			this.AddEnvironment();
			wbblfi header = this.CreateHeader();
			// Clears the cached Content so that it reflects the data from this Build.
			this.content = null;
			wbblfg body = new wbblfg(wbblpp.rdcboz(wbbqea.ivdtrb("", 61006), wbbqdx.ivdtqr(950)), this.data);
			if (this.encryption != null)
			{
				wbblep encryptor = this.encryption.uqkcxe();
				if (encryptor != null)
				{
					// Formatting on data is switched off just before the body's esnuyc value is
					// turned into text and encrypted.
					this.data.nkcbum = false;
					body.esnuyc = encryptor.sfnvxb(body.esnuyc.ToString());
				}
			}
			header.Add(body);
			// From here on, ReportData and Content refer to the header, which contains the body,
			// and not to the inner data.
			this.data = header;
		}

		private wbblfi CreateHeader()
		{
			wbblfi header = new wbblfi();
			header.nkcbum = this.options.Formatted;
			header.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 59839), wbbqdx.ivdtqr(951)), wbblpp.rdcboz(wbbqea.ivdtrb("", 57953), wbbqdx.ivdtqr(952)));
			header.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 61670), wbbqdx.ivdtqr(953)), Report.FormatVersion);
			string name = wbblpp.rdcboz(wbbqea.ivdtrb("", 58245), wbbqdx.ivdtqr(954));
			DateTime? date = this.Date;
			// A set Date is used. Otherwise the current UTC time is stamped.
			header.vejhjq(name, (date != null) ? date.GetValueOrDefault() : DateTime.UtcNow);
			// Records whether a key was configured, even when uqkcxe returned no encryptor.
			header.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 61938), wbbqdx.ivdtqr(955)), !string.IsNullOrEmpty(this.options.EncryptionKey));
			return header;
		}

		private void AddProperties()
		{
			// This empty catch, like the ones in the methods below, keeps one failing section from
			// stopping Build.
			try
			{
				this.ReportData.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 61713), wbbqdx.ivdtqr(689)), this.Properties);
			}
			catch
			{
			}
		}

		private void AddException()
		{
			Exception reportedException = this.ReportedException;
			if (reportedException == null)
			{
				return;
			}
			try
			{
				wbblfi exceptionData = wbblfn.glwcob(reportedException, true, true);
				this.ReportData.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 61252), wbbqdx.ivdtqr(956)), exceptionData);
			}
			catch
			{
			}
		}

		private void AddSystem()
		{
			try
			{
				// During Build, ReportData still holds the inner data, so the system and
				// environment sections are added there and not to the header.
				new wbbleh(this.ReportData, this.options.System).ynjnhc();
			}
			catch
			{
			}
		}

		private void AddEnvironment()
		{
			try
			{
				new wbblea(this.ReportData, this.options.Environment).ynjnhc();
			}
			catch
			{
			}
		}

		private readonly ExceptionReportOptions options;

		private readonly wbbler encryption;

		private readonly Exception exception;

		private wbblfi data;

		private string content;
	}
}
