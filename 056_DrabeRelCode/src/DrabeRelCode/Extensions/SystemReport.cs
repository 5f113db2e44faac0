/*
 * Collects machine details into a System entry on the parent object, guided by per-category flags
 * in the options. Build resolves an ISystemInformation service for the top-level fields. It then
 * runs one sub-report for each enabled category, all writing into the same root object. Failures
 * go to OnException, then OnBuilt runs and the root is attached to the parent.
 */
using Torsavex.Licensing;
using System;
using System.Collections.Generic;
#pragma warning disable 1591

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// System Report Feature.
	/// </summary>
	internal sealed class SystemReport
		: SystemInformationReport
	{
		SystemReportOptions Policy;

		ISystemInformation Info;

		public SystemReport(ProtoObject Owner, SystemReportOptions Options) : base(Owner)
		{
			this.Policy = Options;
		}

		public override void Build()
		{
			// Null options add no System entry at all.
			if (Policy == null) return;

			ProtoObject RootObject = new ProtoObject();

			// The cast yields null when the service is missing or of another type, and then only
			// the top-level fields are skipped.
			Info = LicenseServices.Current.GetService(typeof(ISystemInformation)) as ISystemInformation;

            List<SystemInformationReport> Reports = new List<SystemInformationReport>();

			AddSystemInformation(RootObject);

			if (Policy.CollectMemoryInformation)
				Reports.Add(new MemoryInformationReport(RootObject));
			if (Policy.CollectOsInformation)
				Reports.Add(new OsInformationReport(RootObject));
			if (Policy.CollectProcessorInformation)
				Reports.Add(new ProcessorInformationReport(RootObject));
			if (Policy.CollectDiskInformation)
				Reports.Add(new DiskInformationReport(RootObject));
			if (Policy.CollectDisplayInformation)
				Reports.Add(new DisplayInformationReport(RootObject));
			if (Policy.CollectNetworkInformation)
				Reports.Add(new NetworkInformationReport(RootObject));

			// A sub-report that throws is passed to OnException and the loop goes on, keeping what
			// the other sections wrote.
			foreach (SystemInformationReport Entry in Reports)
			{
				try
				{
					Entry.Build();
				}
				catch (Exception Ex)
				{
					OnException(Ex);
				}
			}

			OnBuilt(RootObject);

			// With every flag off, an empty object is still attached.
			Parent.Add(Translator.ExceptionReport.System, RootObject);
		}

		void AddSystemInformation(ProtoObject RootObject)
		{
			if (!Policy.CollectSystemInformation) return;

			if (Info == null) return;

			// An exception partway through keeps the fields already added and drops the rest.
			try
			{
				RootObject.Add(Translator.SystemInformation.Name, Info.SystemName);

				RootObject.Add(Translator.SystemInformation.ProductName, Info.SystemProductName);

				RootObject.Add(Translator.SystemInformation.Manufacturer, Info.SystemManufacturer);

				RootObject.Add(Translator.SystemInformation.BaseBoardSerialNumber, Info.BiosSerialNumber);

				RootObject.Add(Translator.SystemInformation.MotherboardSerialNumber, Info.MotherboardSerialNumber);
			}
			catch (Exception Ex)
			{
				OnException(Ex);
			}
		}
	}
}
