using System;
using System.Diagnostics;

namespace DrabeRelCode.Extensions
{
	internal sealed class upnmgi : upnmgc
	{
		public upnmgi(upnmij context) : base(context)
		{
		}

		public override void uosohq()
		{
			long workingSet = upnrho.qvqupb(3);
			long privateMemorySize = upnrho.qvqupb(3);
			long pagedMemorySize = upnrho.qvqupb(3);
			long pagedSystemMemorySize = upnrho.qvqupb(3);
			Process[] processes;
			upnmfg plugin = upnmfk.syjbbm.oodgbr(typeof(upnmfg)) as upnmfg;
			if (plugin == null)
			{
				return;
			}
			dkedyt.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 61673), upnrho.qvqupb(868)), plugin.mfdbjj);
			processes = Process.GetProcesses();
			// Accumulate total memory usage across all processes
			for (int i = upnrho.qvqupb(3); i < processes.Length; i += upnrho.qvqupb(2))
			{
				Process process = processes[i];
				try
				{
					// Sum up memory usage per process
					workingSet += process.WorkingSet64;
					privateMemorySize += process.PrivateMemorySize64;
					pagedMemorySize += process.PagedMemorySize64;
					pagedSystemMemorySize += process.PagedSystemMemorySize64;
				}
				catch
				{
					// Ignore processes we don't have access to
				}
			}
			dkedyt.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 60647), upnrho.qvqupb(504)), workingSet);
			dkedyt.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 59326), upnrho.qvqupb(869)), pagedMemorySize);
			dkedyt.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 61786), upnrho.qvqupb(870)), pagedSystemMemorySize);
			dkedyt.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 58606), upnrho.qvqupb(871)), privateMemorySize);
		}
	}

	internal sealed class upnmgj : upnmgc
	{
		public upnmgj(upnmij context) : base(context)
		{
		}

		public override void uosohq()
		{
			string[] keywords = new string[upnrho.qvqupb(48)];
			keywords[upnrho.qvqupb(3)] = upnmti.vjwmtr(upnrhr.qvqupl("", 63353), upnrho.qvqupb(872));
			keywords[upnrho.qvqupb(2)] = upnmti.vjwmtr(upnrhr.qvqupl("", 63697), upnrho.qvqupb(873));
			keywords[upnrho.qvqupb(9)] = upnmti.vjwmtr(upnrhr.qvqupl("", 61251), upnrho.qvqupb(874));
			keywords[upnrho.qvqupb(20)] = upnmti.vjwmtr(upnrhr.qvqupl("", 61740), upnrho.qvqupb(875));
			keywords[upnrho.qvqupb(10)] = upnmti.vjwmtr(upnrhr.qvqupl("", 63307), upnrho.qvqupb(876));
			keywords[upnrho.qvqupb(29)] = upnmti.vjwmtr(upnrhr.qvqupl("", 62588), upnrho.qvqupb(877));
			keywords[upnrho.qvqupb(73)] = upnmti.vjwmtr(upnrhr.qvqupl("", 59452), upnrho.qvqupb(878));
			dkedyt.mlavxu(upnmti.vjwmtr(upnrhr.qvqupl("", 62476), upnrho.qvqupb(879)), ogpxyr(keywords, upnmti.vjwmtr(upnrhr.qvqupl("", 59828), upnrho.qvqupb(880))));
		}
	}

	internal sealed class upnmgk : upnmgc
	{
		public upnmgk(upnmij context) : base(context)
		{
		}

		public override void uosohq()
		{
			string[] keywords = new string[upnrho.qvqupb(72)];
			keywords[upnrho.qvqupb(3)] = upnmti.vjwmtr(upnrhr.qvqupl("", 59757), upnrho.qvqupb(881));
			keywords[upnrho.qvqupb(2)] = upnmti.vjwmtr(upnrhr.qvqupl("", 57515), upnrho.qvqupb(882));
			keywords[upnrho.qvqupb(9)] = upnmti.vjwmtr(upnrhr.qvqupl("", 58425), upnrho.qvqupb(883));
			keywords[upnrho.qvqupb(20)] = upnmti.vjwmtr(upnrhr.qvqupl("", 60326), upnrho.qvqupb(884));
			keywords[upnrho.qvqupb(10)] = upnmti.vjwmtr(upnrhr.qvqupl("", 59003), upnrho.qvqupb(885));
			keywords[upnrho.qvqupb(29)] = upnmti.vjwmtr(upnrhr.qvqupl("", 60003), upnrho.qvqupb(886));
			keywords[upnrho.qvqupb(73)] = upnmti.vjwmtr(upnrhr.qvqupl("", 63021), upnrho.qvqupb(887));
			keywords[upnrho.qvqupb(48)] = upnmti.vjwmtr(upnrhr.qvqupl("", 63381), upnrho.qvqupb(888));
			keywords[upnrho.qvqupb(4)] = upnmti.vjwmtr(upnrhr.qvqupl("", 63627), upnrho.qvqupb(889));
			var matches = ogpxyr(keywords, upnmti.vjwmtr(upnrhr.qvqupl("", 57458), upnrho.qvqupb(423)));
			if (matches.Count > upnrho.qvqupb(3))
			{
				var property = matches[upnrho.qvqupb(3)];
				upnmih Hardware = null;
				upnmih Software = null;
				foreach (var tx in property.rkpted)
				{
					if (tx.ppqqob == upnmti.vjwmtr(upnrhr.qvqupl("", 58715), upnrho.qvqupb(890)))
					{
						tx.ppqqob = upnmti.vjwmtr(upnrhr.qvqupl("", 59448), upnrho.qvqupb(891));
					}
					else if (tx.ppqqob.StartsWith(upnmti.vjwmtr(upnrhr.qvqupl("", 59921), upnrho.qvqupb(892))))
					{
						tx.ppqqob = upnmio.cjyftb(tx.ppqqob.Substring(upnrho.qvqupb(9)));
					}
					else if (tx.ppqqob == upnmti.vjwmtr(upnrhr.qvqupl("", 63292), upnrho.qvqupb(893)))
					{
						Hardware = tx;
					}
					else if (tx.ppqqob == upnmti.vjwmtr(upnrhr.qvqupl("", 58816), upnrho.qvqupb(894)))
					{
						Software = tx;
					}
				}
				if (Hardware != null)
				{
					Hardware.ppqqob = upnmti.vjwmtr(upnrhr.qvqupl("", 57844), upnrho.qvqupb(895));
					var cv = Convert.ToString(Hardware.ppqqoc);
					if (Software != null)
					{
						cv = cv + upnmti.vjwmtr(upnrhr.qvqupl("", 60660), upnrho.qvqupb(896)) + Convert.ToString(Software.ppqqoc);
					}
					Hardware.ppqqoc = cv;
				}
				if (Software != null)
				{
					property.rkpted.Remove(Software);
				}
				property.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 58467), upnrho.qvqupb(897)), Environment.Is64BitOperatingSystem);
				dkedyt.mlavxu(upnmti.vjwmtr(upnrhr.qvqupl("", 58158), upnrho.qvqupb(898)), property);
			}
		}
	}

	internal sealed class upnmgl : upnmgc
	{
		public upnmgl(upnmij context) : base(context)
		{
		}

		public override void uosohq()
		{
			string[] keywords = new string[upnrho.qvqupb(15)];
			keywords[upnrho.qvqupb(3)] = upnmti.vjwmtr(upnrhr.qvqupl("", 60915), upnrho.qvqupb(899));
			keywords[upnrho.qvqupb(2)] = upnmti.vjwmtr(upnrhr.qvqupl("", 61501), upnrho.qvqupb(900));
			keywords[upnrho.qvqupb(9)] = upnmti.vjwmtr(upnrhr.qvqupl("", 58556), upnrho.qvqupb(901));
			keywords[upnrho.qvqupb(20)] = upnmti.vjwmtr(upnrhr.qvqupl("", 57850), upnrho.qvqupb(902));
			keywords[upnrho.qvqupb(10)] = upnmti.vjwmtr(upnrhr.qvqupl("", 61279), upnrho.qvqupb(903));
			keywords[upnrho.qvqupb(29)] = upnmti.vjwmtr(upnrhr.qvqupl("", 63690), upnrho.qvqupb(904));
			keywords[upnrho.qvqupb(73)] = upnmti.vjwmtr(upnrhr.qvqupl("", 59044), upnrho.qvqupb(905));
			keywords[upnrho.qvqupb(48)] = upnmti.vjwmtr(upnrhr.qvqupl("", 60303), upnrho.qvqupb(906));
			keywords[upnrho.qvqupb(4)] = upnmti.vjwmtr(upnrhr.qvqupl("", 62974), upnrho.qvqupb(710));
			keywords[upnrho.qvqupb(72)] = upnmti.vjwmtr(upnrhr.qvqupl("", 60743), upnrho.qvqupb(703));
			dkedyt.mlavxu(upnmti.vjwmtr(upnrhr.qvqupl("", 59094), upnrho.qvqupb(907)), ogpxyr(keywords, upnmti.vjwmtr(upnrhr.qvqupl("", 63615), upnrho.qvqupb(908))));
		}

		internal static int amktxi(int value)
		{
			int instructionPointer = value;

			switch (instructionPointer - (~(upnrho.qvqupb(909)  - 89) + upnrho.qvqupb(911) - (upnrho.qvqupb(910) - 0)))
			{
				case 1:
					return ~(-upnrho.qvqupb(913) - upnrho.qvqupb(914) + upnrho.qvqupb(915));
				case 12:
					return (upnrho.qvqupb(916) ^ upnrho.qvqupb(917)) - upnrho.qvqupb(918);
				case 9:
					return -(upnrho.qvqupb(919) + upnrho.qvqupb(920) ^ upnrho.qvqupb(921)) + upnrho.qvqupb(922) ^ upnrho.qvqupb(923);
				case 13:
					return upnrho.qvqupb(924) + upnrho.qvqupb(925);
				case 7:
					return -(upnrho.qvqupb(926) - upnrho.qvqupb(927));
				case 10:
					return -~upnrho.qvqupb(73);
				case 0:
					return -upnrho.qvqupb(127);
				case 2:
					return ~upnrho.qvqupb(928) + upnrho.qvqupb(929);
				case 5:
					return ~(upnrho.qvqupb(930) - upnrho.qvqupb(931) ^ upnrho.qvqupb(932));
				case 3:
					return ~(~upnrho.qvqupb(933) ^ upnrho.qvqupb(934)) ^ upnrho.qvqupb(935);
				case 18:
					return ~(upnrho.qvqupb(936)  >> upnrho.qvqupb(20)) - upnrho.qvqupb(937);
				default:
					return (upnrho.qvqupb(938)  ^ upnrho.qvqupb(939)) + upnrho.qvqupb(940);
			}
		}
	}
}
