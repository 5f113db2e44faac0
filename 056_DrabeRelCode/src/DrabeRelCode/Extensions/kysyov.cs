/*
 * Sets up decoding state from the settings in locivq.glotbc, parses a stream of marker-tagged
 * segments and keeps per-slot snapshots in locjag so that parsing can resume from an earlier
 * point. dasvgs derives the sizes, checks locizo, calls dasvgw to read segments up to the marker
 * that ends the loop, and then stores the first snapshot. dasvgt restores the nearest stored
 * snapshot below a requested slot and scans forward, taking one snapshot per slot it passes.
 * dasvgu allocates the row buffers and helper objects the later stages use, and dasvgv tears down
 * what dasvgu started. Every failure path either reports through kysyoi.skgspw with a format key
 * and arguments, or passes on the result of a failed helper.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed partial class kysyov : kysyoj
	{
		private bool dasvgs()
		{
			this.locizj = (uint)locivq.glotbc.qwboxw;
			this.locizk = (uint)locivq.glotbc.qwboxx;
			if (locivq.skgsod())
			{
				locizl = (uint)locivq.glotbc.qwboxz;
				locizm = (uint)locivq.glotbc.qwboya;
				// The uint division followed by multiplication by locizm always yields a multiple
				// of locizm.
				locizn = (uint)((int)(locizk + locizm) - kytdkl.bpqynq(2)) / locizm * locizm;
			}
			else
			{
				locizl = locizj;
				locizm = (uint)locivq.glotbc.qwboyl;
				locizn = locizk;
			}
			locizo = (byte)locivq.glotbc.qwboyk;
			if (locizo == kytdkl.bpqynq(2))
			{
				locizp = (byte)kytdkl.bpqynq(3);
				locizq = locizo;
				lociyy = (byte)kytdkl.bpqynq(2);
				lociyz = (byte)kytdkl.bpqynq(2);
			}
			else
			{
				// Only two values of locizo are accepted. Any other value is reported with locizo
				// as the single format argument, and the method returns before any field below is
				// derived.
				if (locizo != kytdkl.bpqynq(20))
				{
					kysyoi expr_1EB = locivq;
					object glotbn = locivq.glotbn;
					string colfma = kytdko.bpqyoa("", 60954);
					string cpuzpe = kytdko.bpqyoa("", 60919);
					object[] array = new object[kytdkl.bpqynq(2)];
					array[kytdkl.bpqynq(3)] = locizo;
					kysyoi.skgspw(expr_1EB, glotbn, colfma, cpuzpe, array);
					return kytdkl.bpqynq(3) != 0;
				}
				locizp = (byte)kytdkl.bpqynq(3);
				if ((int)locivq.glotbc.qwboyt == kytdkl.bpqynq(2))
				{
					locizq = (byte)kytdkl.bpqynq(20);
				}
				else
				{
					locizq = (byte)kytdkl.bpqynq(2);
				}
			}
			// The check and the computation below run only when locizm is smaller than locizk.
			// When the remainder test fails, the method returns without calling dasvgw.
			if (locizm < locizk)
			{
				if (locizm % (this.lociyz * kytdkl.bpqynq(4)) != 0)
				{
					kysyoi.skgspw(locivq, locivq.glotbn, kytdko.bpqyoa("", 60954), kytdko.bpqyoa("", 61180), new object[kytdkl.bpqynq(3)]);
					return kytdkl.bpqynq(3) != 0;
				}
				// Integer arithmetic gives (locizl + u - c) / u * (locizm / v), where u = lociyy *
				// bpqynq(4) and v = lociyz * bpqynq(4). dasvgx may later overwrite this with a
				// value read from the stream.
				this.locizg = (ushort)(((long)locizl + this.lociyy * kytdkl.bpqynq(4) - kytdkl.bpqynq(2)) / (this.lociyy * kytdkl.bpqynq(4)) * ((long)locizm / (this.lociyz * kytdkl.bpqynq(4))));
			}
			if (!this.dasvgw())
			{
				return kytdkl.bpqynq(3) != 0;
			}
			// The snapshot folds locjbi into locjbf and locjbh, so dasvgt can restore the adjusted
			// values and reset locjbi instead of storing it.
			this.locjag[kytdkl.bpqynq(3)].qhniss = kytdkl.bpqynq(2) != 0;
			this.locjag[kytdkl.bpqynq(3)].qhnist = this.locjbc;
			this.locjag[kytdkl.bpqynq(3)].qhnisu = this.locjbd;
			this.locjag[kytdkl.bpqynq(3)].qhnisv = this.locjbf - this.locjbi;
			this.locjag[kytdkl.bpqynq(3)].qhnisw = this.locjbh + this.locjbi;
			this.locjah = kytdkl.bpqynq(2) != 0;
			return kytdkl.bpqynq(2) != 0;
		}
		/// <summary>
		/// dasvgt needs a snapshot to have been stored at or below slot ejp minus bpqynq(2) by
		/// dasvgs or an earlier call. The downward search checks no bound and relies on finding a
		/// slot whose qhniss is set.
		/// </summary>
		private bool dasvgt(short ejp)
		{
			this.locizp = (byte)(ejp - kytdkl.bpqynq(2));
			while (!this.locjag[(int)this.locizp].qhniss)
			{
				this.locizp = (byte)(this.locizp - kytdkl.bpqynq(2));
			}
			this.locjbc = this.locjag[(int)this.locizp].qhnist;
			this.locjbf = this.locjag[(int)this.locizp].qhnisv;
			this.locjbd = this.locjag[(int)this.locizp].qhnisu;
			this.locjbg = kytdkl.bpqynq(3) != 0;
			this.locjbi = (ushort)kytdkl.bpqynq(3);
			this.locjbh = this.locjag[(int)this.locizp].qhnisw;
			this.locjbj = kytdkl.bpqynq(3);
			// Each pass moves one slot forward. It reads bytes until it sees the bpqynq(27) value,
			// skips any repeats of it and accepts the next byte only if it equals bpqynq(2516);
			// otherwise the search starts again. Then dasvhb runs and the new position is saved
			// into the next slot.
			while (this.locizp < ejp)
			{
				byte marker;
				do
				{
					do
					{
						if (!this.dasvhg(out marker))
						{
							return kytdkl.bpqynq(3) != 0;
						}
					}
					while (marker != kytdkl.bpqynq(27));
					do
					{
						if (!this.dasvhg(out marker))
						{
							return kytdkl.bpqynq(3) != 0;
						}
					}
					while (marker == kytdkl.bpqynq(27));
				}
				while (marker != kytdkl.bpqynq(2516));
				this.locizp = (byte)(this.locizp + kytdkl.bpqynq(2));
				if (!this.dasvhb())
				{
					return kytdkl.bpqynq(3) != 0;
				}
				this.locjag[(int)this.locizp].qhniss = kytdkl.bpqynq(2) != 0;
				this.locjag[(int)this.locizp].qhnist = this.locjbc;
				this.locjag[(int)this.locizp].qhnisu = this.locjbd;
				this.locjag[(int)this.locizp].qhnisv = this.locjbf - this.locjbi;
				this.locjag[(int)this.locizp].qhnisw = this.locjbh + this.locjbi;
			}
			return kytdkl.bpqynq(2) != 0;
		}
		private bool dasvgu()
		{
			this.locjbl = (kysyov.mufgfv)kytdkl.bpqynq(3);
			this.locizw = (byte)kytdkl.bpqynq(3);
			// The kysypq helper is created before dasvhx, and kysypr is created only after dasvhx
			// succeeds, at which point it is attached to locizh.myofyk.
			this.locjan = new kysypq(this);
			if (!this.dasvhx())
			{
				return kytdkl.bpqynq(3) != 0;
			}
			this.locjal = kytdkl.bpqynq(2) != 0;
			this.locjao = new kysypr(this);
			this.locizh.myofyk = this.locjao;
			if ((int)this.dasvhy(kytdkl.bpqynq(2) != 0) == 0)
			{
				return kytdkl.bpqynq(3) != 0;
			}
			if (!this.locizs && this.locizq > kytdkl.bpqynq(2))
			{
				this.locizh.myofyu = kytdkl.bpqynq(2) != 0;
				this.locizh.myofyw = kytdkl.bpqynq(3) != 0;
				this.locjam = (byte)kytdkl.bpqynq(3);
				// locjap makes this allocation happen once per instance, so later calls reuse the
				// buffers even if locizl or lociyy have changed since.
				if (!this.locjap)
				{
					// locjaq is locizl rounded by the same integer formula to a multiple of lociyy
					// * bpqynq(4), and locjas = locjaq / lociyy is then the width of each locjav
					// and locjaw row.
					this.locjaq = (uint)(((long)locizl + this.lociyy * kytdkl.bpqynq(4) - kytdkl.bpqynq(2)) / (this.lociyy * kytdkl.bpqynq(4)) * (long)this.lociyy * kytdkl.bpqynq(4));
					this.locjar = (uint)(this.lociyz * kytdkl.bpqynq(4));
					this.locjas = this.locjaq / this.lociyy;
					this.locjat = (uint)kytdkl.bpqynq(4);
					this.locjau = new byte[(int)this.locjar][];
					for (int row = kytdkl.bpqynq(3); row < this.locjar; row += kytdkl.bpqynq(2))
					{
						this.locjau[row] = new byte[(int)this.locjaq];
					}
					this.locjav = new byte[(int)this.locjat][];
					this.locjaw = new byte[(int)this.locjat][];
					for (int row = kytdkl.bpqynq(3); row < this.locjat; row += kytdkl.bpqynq(2))
					{
						this.locjav[row] = new byte[(int)this.locjas];
						this.locjaw[row] = new byte[(int)this.locjas];
					}
					// Each locjax entry holds the row references of locjau, locjav or locjaw, not
					// copies of them, so writing through locjax changes those arrays.
					this.locjax = new byte[kytdkl.bpqynq(20)][][];
					this.locjax[kytdkl.bpqynq(3)] = new byte[(int)this.locjar][];
					for (uint row = (uint)kytdkl.bpqynq(3); row < this.locjar; row += (uint)kytdkl.bpqynq(2))
					{
						this.locjax[kytdkl.bpqynq(3)][(int)row] = this.locjau[(int)row];
					}
					this.locjax[kytdkl.bpqynq(2)] = new byte[(int)this.locjat][];
					for (uint row = (uint)kytdkl.bpqynq(3); row < this.locjat; row += (uint)kytdkl.bpqynq(2))
					{
						this.locjax[kytdkl.bpqynq(2)][(int)row] = this.locjav[(int)row];
					}
					this.locjax[kytdkl.bpqynq(9)] = new byte[(int)this.locjat][];
					for (uint row = (uint)kytdkl.bpqynq(3); row < this.locjat; row += (uint)kytdkl.bpqynq(2))
					{
						this.locjax[kytdkl.bpqynq(9)][(int)row] = this.locjaw[(int)row];
					}
					this.locjay = (uint)((int)(locizl + this.lociyy) - kytdkl.bpqynq(2)) / this.lociyy;
					this.locjaz = (uint)kytdkl.bpqynq(3);
					this.locjba = (uint)((long)this.locjay * (this.lociyz * this.lociyy + kytdkl.bpqynq(9)));
					this.locjbb = (uint)((int)(locizm + this.lociyz) - kytdkl.bpqynq(2)) / this.lociyz;
					this.locjap = kytdkl.bpqynq(2) != 0;
				}
			}
			else
			{
				if (this.locjbo)
				{
					this.locizh.myofyw = kytdkl.bpqynq(3) != 0;
					this.locizh.myofyo = (kysylr)kytdkl.bpqynq(20);
					this.locizh.myofyq = (kysylr)kytdkl.bpqynq(9);
				}
				else
				{
					this.locizh.myofyo = (kysylr)kytdkl.bpqynq(3);
					this.locizh.myofyq = (kysylr)kytdkl.bpqynq(3);
				}
				this.locjam = (byte)kytdkl.bpqynq(2);
				// When the row-buffer path is not taken, locjba and locjbb come straight from
				// locizq * locizl and locizm.
				this.locjba = this.locizq * this.locizl;
				this.locjbb = this.locizm;
			}
			if (!this.dasvhz())
			{
				return kytdkl.bpqynq(3) != 0;
			}
			this.locjai = kytdkl.bpqynq(2) != 0;
			return kytdkl.bpqynq(2) != 0;
		}
		/// <summary>
		/// dasvgv is the counterpart to dasvgu: it calls locizh.hkpcyy and reassigns locjal, which
		/// dasvgu set after dasvhx succeeded.
		/// </summary>
		private void dasvgv()
		{
			this.locizh.hkpcyy();
			this.locjal = kytdkl.bpqynq(3) != 0;
		}
		private bool dasvgw()
		{
			// locizi is fetched from locivq only while it is zero, so the first nonzero value is
			// cached for later calls.
			if (this.locizi == 0u)
			{
				this.locizi = (uint)locivq.skgsoi().lhieos(locivq.glotbn);
			}
			// The range lociyt..lociyt+lociyu is clamped to locizi. For example, with locizi =
			// 100, lociyt = 40 and lociyu = 80, lociyu becomes 60. When lociyt is 100 or more,
			// both values are reset.
			if (this.lociyt != 0u)
			{
				if (this.lociyt >= this.locizi)
				{
					this.lociyt = (uint)kytdkl.bpqynq(3);
					this.lociyu = (uint)kytdkl.bpqynq(3);
				}
				else if (this.lociyu == 0u || this.lociyt + this.lociyu > this.locizi)
				{
					this.lociyu = this.locizi - this.lociyt;
				}
			}
			this.locjbc = (kysyov.mufgfu)kytdkl.bpqynq(3);
			this.locjbh = (uint)kytdkl.bpqynq(3);
			this.locjbe = (uint)locivq.glotbc.qwbozc;
			this.locjbd = (uint)kytdkl.bpqynq(3);
			this.locjbi = (ushort)kytdkl.bpqynq(3);
			byte marker;
			do
			{
				if (!this.dasvhh(out marker))
				{
					return kytdkl.bpqynq(3) != 0;
				}
				// If the first byte read is not the bpqynq(27) value, the loop is left at once and
				// goes straight to the checks after it.
				if (marker != kytdkl.bpqynq(27))
				{
					break;
				}
				this.dasvhi();
				do
				{
					if (!this.dasvhg(out marker))
					{
						return kytdkl.bpqynq(3) != 0;
					}
				}
				while (marker == kytdkl.bpqynq(27));
				kysynb kysynb = (kysynb)marker;
				// Dispatch is on the marker's offset from bpqynq(208) and, in the default case, on
				// its offset from bpqynq(2512). In a do-while, continue jumps to the loop
				// condition, so any handled segment ends the loop when the marker equals
				// bpqynq(2516).
				switch ((int)kysynb - kytdkl.bpqynq(208))
				{
				default:
					switch ((int)kysynb - kytdkl.bpqynq(2512))
					{
					case 0:
						continue;
					case 2:
						break;
					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
					case 13:
					case 14:
					case 15:
					case 16:
					case 17:
					case 18:
					case 19:
					case 20:
					case 21:
					case 22:
					case 23:
					case 38:
						// The listed offsets are skipped by length alone. A declared length below
						// bpqynq(9) is reported, unless locizr is set, and then the method
						// returns. Any bytes beyond bpqynq(9) are discarded through dasvhl.
						ushort length;
						if (!this.dasvhj(out length))
						{
							return kytdkl.bpqynq(3) != 0;
						}
						if (length < kytdkl.bpqynq(9))
						{
							if (!this.locizr)
							{
								kysyoi.skgspw(locivq, locivq.glotbn, kytdko.bpqyoa("", 59781), kytdko.bpqyoa("", 58872), new object[kytdkl.bpqynq(3)]);
							}
							return kytdkl.bpqynq(3) != 0;
						}
						if (length > kytdkl.bpqynq(9))
						{
							this.dasvhl((ushort)(length - kytdkl.bpqynq(9)));
						}
						continue;
					case 5:
						if (!this.dasvgx())
						{
							return kytdkl.bpqynq(3) != 0;
						}
						continue;
					case 3:
						if (!this.dasvgy())
						{
							return kytdkl.bpqynq(3) != 0;
						}
						continue;
					default:
						{
							kysyoi expr_1A8 = locivq;
							object glotbn = locivq.glotbn;
							string colfma = kytdko.bpqyoa("", 59781);
							string cpuzpe = kytdko.bpqyoa("", 62881);
							object[] array = new object[kytdkl.bpqynq(2)];
							array[kytdkl.bpqynq(3)] = marker;
							kysyoi.skgspw(expr_1A8, glotbn, colfma, cpuzpe, array);
							return kytdkl.bpqynq(3) != 0;
						}
					}
					break;
				case 4:
					if (!this.dasvgz())
					{
						return kytdkl.bpqynq(3) != 0;
					}
					continue;
				case 0:
				case 1:
				case 3:
					if (!this.dasvha(marker))
					{
						return kytdkl.bpqynq(3) != 0;
					}
					// With locizr set, the method returns as soon as this marker is handled,
					// skipping the later parsing and the one-time setup.
					if (!this.locizr)
					{
						continue;
					}
					return kytdkl.bpqynq(2) != 0;
				case 2:
					{
						kysyoi expr_1A8 = locivq;
						object glotbn = locivq.glotbn;
						string colfma = kytdko.bpqyoa("", 59781);
						string cpuzpe = kytdko.bpqyoa("", 62881);
						object[] array = new object[kytdkl.bpqynq(2)];
						array[kytdkl.bpqynq(3)] = marker;
						kysyoi.skgspw(expr_1A8, glotbn, colfma, cpuzpe, array);
						return kytdkl.bpqynq(3) != 0;
					}
				}
				if (this.locizr)
				{
					return kytdkl.bpqynq(2) != 0;
				}
				if (!this.dasvhb())
				{
					return kytdkl.bpqynq(3) != 0;
				}
			}
			while (marker != kytdkl.bpqynq(2516));
			if (this.locizr)
			{
				return kytdkl.bpqynq(2) != 0;
			}
			// locizx guards the one-time setup. It is set before dasvhe runs, so a failure in
			// dasvhe does not lead to this block running again on the next call.
			if (!this.locizx)
			{
				if (!this.dasvhc())
				{
					return kytdkl.bpqynq(3) != 0;
				}
				this.locizy = (byte)kytdkl.bpqynq(208);
				byte locjab;
				for (locjab = (byte)kytdkl.bpqynq(3); locjab < this.locizo; locjab = (byte)(locjab + kytdkl.bpqynq(2)))
				{
					this.locjab[(int)locjab] = locjab;
				}
				// The first locjac entry packs lociyy, shifted left by bpqynq(10), together with
				// lociyz. Every other entry below locizo is given the same constant.
				this.locjac[kytdkl.bpqynq(3)] = (byte)(this.lociyy << kytdkl.bpqynq(10) | this.lociyz);
				for (locjab = (byte)kytdkl.bpqynq(2); locjab < this.locizo; locjab = (byte)(locjab + kytdkl.bpqynq(2)))
				{
					this.locjac[(int)locjab] = (byte)kytdkl.bpqynq(1396);
				}
				this.locizz = this.locizl;
				this.locjaa = this.locizn;
				if (!this.dasvhd())
				{
					return kytdkl.bpqynq(3) != 0;
				}
				this.locizx = kytdkl.bpqynq(2) != 0;
				if (!this.dasvhe())
				{
					return kytdkl.bpqynq(3) != 0;
				}
				for (locjab = (byte)kytdkl.bpqynq(2); locjab < this.locizo; locjab = (byte)(locjab + kytdkl.bpqynq(2)))
				{
					this.locjae[(int)locjab] = locjab;
				}
			}
			return kytdkl.bpqynq(2) != 0;
		}
		private bool dasvgx()
		{
			ushort num4;
			if (!this.dasvhj(out num4))
			{
				return kytdkl.bpqynq(3) != 0;
			}
			// The segment length must equal bpqynq(10) exactly. Only after that check is the
			// second field read into locizg, replacing the value that dasvgs derived.
			if (num4 != kytdkl.bpqynq(10))
			{
				kysyoi.skgspw(locivq, locivq.glotbn, kytdko.bpqyoa("", 59371), kytdko.bpqyoa("", 63069), new object[kytdkl.bpqynq(3)]);
				return kytdkl.bpqynq(3) != 0;
			}
			if (!this.dasvhj(out num4))
			{
				return kytdkl.bpqynq(3) != 0;
			}
			this.locizg = num4;
			return kytdkl.bpqynq(2) != 0;
		}
	}
}
