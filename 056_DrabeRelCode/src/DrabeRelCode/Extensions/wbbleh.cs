/*
 * Builds the system section of a report. When options are present, it fills a new wbblfi with
 * identity values from an ISystemInformation service, then runs one wbbldx collector for each
 * enabled option category against that same object. An exception from one collector is caught and
 * passed to vngsfl, so later collectors still run. The filled object then goes to vngsfk and is
 * passed with a name to tsmfii.vejhjq.
 */
using System;
using System.Collections.Generic;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbleh : wbbldx
	{
		private SystemReportOptions options;

		private ISystemInformation SystemInformation { get; set; }

		public wbbleh(wbblfi data, SystemReportOptions reportOptions) : base(data)
		{
			this.options = reportOptions;
		}

		public override void ynjnhc()
		{
			// With null options nothing is collected and nothing is passed to tsmfii.
			if (this.options == null)
			{
				return;
			}
			wbblfi data = new wbblfi();
			List<wbbldx> list = new List<wbbldx>();
			// The service is looked up on every call. If it is missing or is not an
			// ISystemInformation, the cast gives null and AddSystemInformation adds nothing.
			this.SystemInformation = (LicenseServices.Current.GetService(typeof(ISystemInformation)) as ISystemInformation);
			this.AddSystemInformation(data);
			if (this.options.CollectMemoryInformation)
			{
				list.Add(new wbbled(data));
			}
			if (this.options.CollectOsInformation)
			{
				list.Add(new wbblef(data));
			}
			if (this.options.CollectProcessorInformation)
			{
				list.Add(new wbbleg(data));
			}
			if (this.options.CollectDiskInformation)
			{
				list.Add(new wbbldy(data));
			}
			if (this.options.CollectDisplayInformation)
			{
				list.Add(new wbbldz(data));
			}
			if (this.options.CollectNetworkInformation)
			{
				list.Add(new wbblee(data));
			}
			using (List<wbbldx>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					wbbldx current = enumerator.Current;
					try
					{
						current.ynjnhc();
					}
					catch (Exception e)
					{
						this.vngsfl(e);
					}
				}
			}
			this.vngsfk(data);
			this.tsmfii.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("qcgPgeQwzRXgouugflibikhq", 59269), wbbqdx.ivdtqr(941)), data);
		}

		private void AddSystemInformation(wbblfi data)
		{
			// Both the option flag and a resolved service are required.
			if (!this.options.CollectSystemInformation || this.SystemInformation == null)
			{
				return;
			}
			// An exception while reading any property skips the remaining ones, but values already
			// added stay in data.
			try
			{
				data.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("", 60327), wbbqdx.ivdtqr(942)), this.SystemInformation.SystemName);
				data.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("", 59795), wbbqdx.ivdtqr(943)), this.SystemInformation.SystemProductName);
				data.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("", 61512), wbbqdx.ivdtqr(944)), this.SystemInformation.SystemManufacturer);
				data.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("", 60410), wbbqdx.ivdtqr(945)), this.SystemInformation.BiosSerialNumber);
				data.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("", 62544), wbbqdx.ivdtqr(946)), this.SystemInformation.MotherboardSerialNumber);
			}
			catch (Exception e)
			{
				this.vngsfl(e);
			}
		}
	}
}
