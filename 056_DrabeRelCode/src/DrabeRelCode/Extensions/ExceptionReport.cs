/*
 * Builds a report for one exception and renders it as text. The constructor checks both arguments
 * and creates an encryptor only when the options carry a non-empty key. Build fills a fresh
 * payload object with exception variables, system and environment details and properties. It then
 * nests that payload under a header holding name, version, date and an encrypted flag, and
 * replaces the payload with ciphertext when an encryptor is available. Content must be read only
 * after Build, since the object it renders is assigned there.
 */
using Torsavex.Licensing;
using System;
#pragma warning disable 1591

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Exception Report Feature.
	/// </summary>
	internal sealed class ExceptionReport
		: Report
	{
		public System.Exception InnerException
		{
			get { return this.ReportedException; }
		}

		private ExceptionReportOptions Policy;

		private IProtoEncryption Encryption;

		private System.Exception ReportedException;

		private ProtoObject TranslatedException;

		private string GeneratedContent;

		public override string Content
		{
			get
			{
				// The rendered text is cached, and Build clears the cache so a rebuilt report is
				// rendered again.
				if (GeneratedContent == null)
					GeneratedContent = TranslatedException.ToString();

				return GeneratedContent;
			}
		}

		/// <summary>
		/// While Build runs this is the payload the helpers write into; after Build it is the outer
		/// header object.
		/// </summary>
		internal ProtoObject EncodedExceptionReport
		{
			get { return TranslatedException; }
		}

		public ExceptionReport(System.Exception ExceptionToReport, ExceptionReportOptions Options)
            : base(Translator.ExceptionReport.Name)
		{
			if (ExceptionToReport == null)
				throw new System.ArgumentNullException(Translator.ExceptionReport.Parameter);

			if (Options == null)
				throw new System.ArgumentNullException(Translator.Options.Parameter);

			this.ReportedException = ExceptionToReport;

			this.Policy = Options;

			// With a null or empty key Encryption stays null, and Build stores the payload as a
			// plain nested object.
			if (!string.IsNullOrEmpty(Options.EncryptionKey))
				this.Encryption = new Rijndael256(Options.EncryptionKey);
		}

		public override void Build()
		{
			this.TranslatedException = new ProtoObject();

			TranslatedException.Formatted = Policy.Formatted;

			// Each Add helper swallows its own failure, so a section that throws is simply absent
			// from the report.
			AddExceptionVariables();

			AddSystemInformation();

			AddEnvironmentInformation();

			AddProperties();

			GeneratedContent = null;

			ProtoObject Object = CreateReportVariables();

			ProtoProperty Element = new ProtoProperty(Translator.ExceptionReport.Encrypted, TranslatedException);

			if (Encryption != null)
			{
				IProtoEncryptor Encryptor = this.Encryption.CreateEncryptor();

				// If CreateEncryptor returns null, the payload stays unencrypted, while the header
				// flag still follows the key alone.
				if (Encryptor != null)
				{
					TranslatedException.Formatted = false;

					Element.Value = Encryptor.Encrypt(Element.Value.ToString());
				}
			}

			Object.Add(Element);

			// From here on, Content and EncodedExceptionReport expose the header, with the payload
			// under the Encrypted key.
			this.TranslatedException = Object;
		}

		void AddEnvironmentInformation()
		{
			try
			{
				new EnvironmentInformationReport(EncodedExceptionReport, Policy.Environment).Build();
			}
			catch
			{
			}
		}

		void AddExceptionVariables()
		{
			Exception Exception = InnerException;

			if (Exception == null) return;

			try
			{
				ProtoObject Variables = ReportParser.EncodeVariablesOf(Exception, true, true);

				EncodedExceptionReport.Add(Translator.ExceptionReport.Exception, Variables);
			}
			catch
			{
			}
		}

		void AddProperties()
		{
			try
			{
				EncodedExceptionReport.Add(Translator.Report.Properties, Properties);
			}
			catch
			{
			}
		}

		private ProtoObject CreateReportVariables()
		{
			ProtoObject Object = new ProtoObject() { Formatted = Policy.Formatted };

			Object.Add(Translator.Report.Name, Translator.ExceptionReport.Name);

			Object.Add(Translator.Report.Version, Report.FormatVersion);

			// Falls back to the current UTC time when Date has not been set.
			Object.Add(Translator.Report.Date, Date ?? DateTime.UtcNow);

			Object.Add(Translator.Report.Encrypted, !string.IsNullOrEmpty(Policy.EncryptionKey));

			return Object;
		}

		void AddSystemInformation()
		{
			try
			{
				new SystemReport(EncodedExceptionReport, Policy.System).Build();
			}
			catch
			{
			}
		}
	}
}
