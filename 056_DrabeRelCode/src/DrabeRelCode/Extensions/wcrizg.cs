/*
 * Prepares this decoder's per-image state from the values in gxpvsp.lsbwzq. mapjvt copies the
 * sizes and counts, works out gxpvwf, runs mapjvx and saves the current position state into the
 * first gxpvxf slot. mapjvx reads marker bytes and hands each segment to its parser until the
 * loop's end marker; on the first pass it also does one-time setup guarded by gxpvww. mapjvu seeks
 * to slot ham by restoring the nearest earlier saved slot and scanning forward, saving every slot
 * it passes, while mapjvv builds helper objects and row buffers and mapjvw clears the gxpvxk flag
 * it set. Many steps run in loops that XOR a step value with a fixed key on each pass and switch
 * on the result, so the order of work follows that chain and any unlisted value restarts it.
 */
using eehwcp;
namespace DrabeRelCode.Extensions
{
	internal sealed partial class wcrizg : wcriyu
	{
		/// <summary>
		/// Every early exit returns the sqfrgc(3)-based result; only the end of the slot loop
		/// returns the sqfrgc(2)-based one, after mapjvx has succeeded and the first slot is
		/// filled.
		/// </summary>
		private bool mapjvt()
		{
			this.gxpvwi = (uint)this.gxpvsp.lsbwzq.esxung;
			this.gxpvwj = (uint)this.gxpvsp.lsbwzq.esxunh;
			// When adepng() is true, gxpvwk and gxpvwl come from their own fields and gxpvwm is
			// derived; otherwise gxpvwk and gxpvwm just mirror gxpvwi and gxpvwj.
			if (this.gxpvsp.adepng())
			{
				this.gxpvwk = (uint)this.gxpvsp.lsbwzq.esxunj;
				// The step is XORed with the sqfrgc(2505) key before each switch, so the cases run
				// in the order that chain produces; gxpvwl must be set by its case before the case
				// that divides by it.
				int layoutStep = wcrmye.sqfrgc(47);
				bool layingOut = true;
				while (layingOut)
				{
					layoutStep ^= wcrmye.sqfrgc(2505);
					switch (layoutStep)
					{
					case 154:
						// Integer division by gxpvwl followed by multiplication by gxpvwl makes
						// gxpvwm a multiple of gxpvwl; for example, with gxpvwj 100, gxpvwl 16 and
						// an adjustment of 1 it gives 115 / 16 * 16 = 112.
						this.gxpvwm = (this.gxpvwj + this.gxpvwl - (uint)wcrmye.sqfrgc(2)) / this.gxpvwl * this.gxpvwl;
						layoutStep = 6;
						break;
					case 155:
						layoutStep = 0;
						break;
					case 156:
						this.gxpvwl = (uint)this.gxpvsp.lsbwzq.esxunk;
						layoutStep = wcrmye.sqfrgc(2);
						break;
					case 157:
						layingOut = false;
						break;
					default:
						layoutStep = wcrmye.sqfrgc(47);
						break;
					}
				}
			}
			else
			{
				this.gxpvwk = this.gxpvwi;
				this.gxpvwl = (uint)this.gxpvsp.lsbwzq.esxunv;
				this.gxpvwm = this.gxpvwj;
			}
			this.gxpvwn = (byte)this.gxpvsp.lsbwzq.esxunu;
			// gxpvwn takes one of three paths: equal to sqfrgc(2), equal to sqfrgc(20), or any
			// other value, which is reported and ends the call.
			if (this.gxpvwn == wcrmye.sqfrgc(2))
			{
				this.gxpvwo = (byte)wcrmye.sqfrgc(3);
				// This is the only place in these methods that sets gxpvvx and gxpvvy; on the
				// sqfrgc(20) path they keep whatever values they already had when the divisions
				// further down use them.
				int componentStep = wcrlfq.lhpauk(107);
				bool settingComponents = true;
				while (settingComponents)
				{
					componentStep ^= wcrmye.sqfrgc(2480);
					switch (componentStep)
					{
					case -147:
						this.gxpvwp = this.gxpvwn;
						componentStep = -29;
						break;
					case -146:
						this.gxpvvx = (byte)wcrmye.sqfrgc(2);
						componentStep = -3;
						break;
					case -145:
						componentStep = -30;
						break;
					case -144:
						this.gxpvvy = (byte)wcrmye.sqfrgc(2);
						componentStep = -4;
						break;
					case -143:
						settingComponents = false;
						break;
					default:
						componentStep = wcrlfq.lhpauk(107);
						break;
					}
				}
			}
			else if (this.gxpvwn != wcrmye.sqfrgc(20))
			{
				object[] args = new object[wcrmye.sqfrgc(2)];
				args[wcrmye.sqfrgc(3)] = this.gxpvwn;
				// gxpvwn is passed in the argument array so the report can show the value that was
				// rejected.
				wcriyt.adepoz(this.gxpvsp, this.gxpvsp.lsbxab, wcrmyh.sqfrgm("", 58229), wcrmyh.sqfrgm("", 60405), args);
				return wcrmye.sqfrgc(3) != 0;
			}
			else
			{
				this.gxpvwo = (byte)wcrmye.sqfrgc(3);
				// On the sqfrgc(20) path gxpvwp depends only on esxuod, not on gxpvwn.
				if ((int)this.gxpvsp.lsbwzq.esxuod == wcrmye.sqfrgc(2))
				{
					this.gxpvwp = (byte)wcrmye.sqfrgc(20);
				}
				else
				{
					this.gxpvwp = (byte)wcrmye.sqfrgc(2);
				}
			}
			// The check and the gxpvwf computation only run when gxpvwl is smaller than gxpvwj;
			// otherwise gxpvwf keeps its earlier value.
			if (this.gxpvwl < this.gxpvwj)
			{
				// gxpvwl must divide evenly by gxpvvy times sqfrgc(4), because the integer
				// division below would otherwise drop the remainder without any report.
				if ((long)this.gxpvwl % (this.gxpvvy * wcrmye.sqfrgc(4)) != 0L)
				{
					wcriyt.adepoz(this.gxpvsp, this.gxpvsp.lsbxab, wcrmyh.sqfrgm("", 58229), wcrmyh.sqfrgm("", 62970), new object[wcrmye.sqfrgc(3)]);
					return wcrmye.sqfrgc(3) != 0;
				}
				// gxpvwf is the count of gxpvvx*sqfrgc(4)-wide units along gxpvwk, rounded the
				// same way as gxpvwm, times the whole count of gxpvvy*sqfrgc(4) units in gxpvwl;
				// mapjvy can later overwrite it with a value read from the data.
				this.gxpvwf = (ushort)(((long)this.gxpvwk + this.gxpvvx * wcrmye.sqfrgc(4) - wcrmye.sqfrgc(2)) / (this.gxpvvx * wcrmye.sqfrgc(4)) * ((long)this.gxpvwl / (this.gxpvvy * wcrmye.sqfrgc(4))));
			}
			if (!this.mapjvx())
			{
				return wcrmye.sqfrgc(3) != 0;
			}
			// The first gxpvxf slot is flagged and filled with the state mapjvx just reset, which
			// gives mapjvu's backward search a flagged slot to stop on.
			this.gxpvxf[wcrmye.sqfrgc(3)].pjecrr = wcrmye.sqfrgc(2) != 0;
			int slotStep = wcrmye.sqfrgc(144);
			while (true)
			{
				slotStep ^= wcrmye.sqfrgc(2489);
				switch (slotStep)
				{
				case 156:
					this.gxpvxf[wcrmye.sqfrgc(3)].pjecrt = this.gxpvyc;
					slotStep = wcrmye.sqfrgc(54);
					break;
				case 157:
					// The slot stores gxpvye - gxpvyh and gxpvyg + gxpvyh, so gxpvyh is already
					// folded in; mapjvu can then restore the two fields directly and reset gxpvyh.
					this.gxpvxf[wcrmye.sqfrgc(3)].pjecrv = this.gxpvyg + this.gxpvyh;
					slotStep = 13;
					break;
				case 158:
					this.gxpvxg = wcrmye.sqfrgc(2) != 0;
					slotStep = 49;
					break;
				case 159:
					this.gxpvxf[wcrmye.sqfrgc(3)].pjecru = this.gxpvye - this.gxpvyh;
					slotStep = 14;
					break;
				case 160:
					slotStep = 51;
					break;
				case 161:
					this.gxpvxf[wcrmye.sqfrgc(3)].pjecrs = this.gxpvyb;
					slotStep = 15;
					break;
				case 162:
					return wcrmye.sqfrgc(2) != 0;
				default:
					slotStep = wcrmye.sqfrgc(144);
					break;
				}
			}
		}
		/// <summary>
		/// Returns the sqfrgc(2)-based result once gxpvwo has reached ham, or the sqfrgc(3)-based
		/// result if a byte read or mapjwc fails along the way.
		/// </summary>
		private bool mapjvu(short ham)
		{
			this.gxpvwo = (byte)(ham - wcrmye.sqfrgc(2));
			// The search walks down from ham - sqfrgc(2) with no lower bound, so it depends on an
			// earlier slot being flagged, as mapjvt does for the first slot.
			while (!this.gxpvxf[this.gxpvwo].pjecrr)
			{
				this.gxpvwo = (byte)(this.gxpvwo - wcrmye.sqfrgc(2));
			}
			this.gxpvyb = this.gxpvxf[this.gxpvwo].pjecrs;
			// Two variables drive this loop: dispatch is XORed with the sqfrgc(2358) key to pick
			// an outer case, and inside that case step picks which saved field to restore next;
			// the -134 step is the only one that ends the loop.
			int step = wcrlxp.wygyiu(151);
			int dispatch = wcrlfq.lhpauk(107);
			bool restoring = true;
			while (restoring)
			{
				dispatch ^= wcrmye.sqfrgc(2358);
				switch (dispatch)
				{
				case -147:
					switch (step)
					{
					case -141:
						this.gxpvyh = (ushort)wcrmye.sqfrgc(3);
						step = -31;
						break;
					case -140:
						this.gxpvyf = wcrmye.sqfrgc(3) != 0;
						step = wcrlfq.lhpauk(107);
						break;
					case -139:
						step = -19;
						break;
					case -138:
						this.gxpvye = this.gxpvxf[this.gxpvwo].pjecru;
						step = -20;
						break;
					case -137:
						this.gxpvyc = this.gxpvxf[this.gxpvwo].pjecrt;
						step = -18;
						break;
					case -136:
						this.gxpvyg = this.gxpvxf[this.gxpvwo].pjecrv;
						step = -21;
						break;
					case -135:
						this.gxpvyi = wcrmye.sqfrgc(3);
						step = -30;
						break;
					case -134:
						restoring = false;
						continue;
					default:
						dispatch = -1;
						continue;
					}
					step ^= wcrmye.sqfrgc(2499);
					dispatch = wcrjnk.lfyylj(96);
					break;
				case -146:
					dispatch = -2;
					break;
				case -145:
					step = wcrlxp.wygyiu(151);
					dispatch = wcrlfq.lhpauk(107);
					break;
				case -144:
					step ^= wcrmye.sqfrgc(2499);
					dispatch = wcrjnk.lfyylj(96);
					break;
				default:
					dispatch = wcrjnk.lfyylj(96);
					break;
				}
			}
			// Scanning forward from the restored slot, bytes are read until the prefix byte
			// sqfrgc(27) appears, any run of repeated prefix bytes is skipped, and only the
			// sqfrgc(2280) marker moves on to the next slot; any other byte is read past.
			while (this.gxpvwo < ham)
			{
				byte marker;
				if (!this.mapjwh(out marker))
				{
					return wcrmye.sqfrgc(3) != 0;
				}
				if (marker != wcrmye.sqfrgc(27))
				{
					continue;
				}
				do
				{
					if (!this.mapjwh(out marker))
					{
						return wcrmye.sqfrgc(3) != 0;
					}
				}
				while (marker == wcrmye.sqfrgc(27));
				if (marker != wcrmye.sqfrgc(2280))
				{
					continue;
				}
				// mapjwc runs after gxpvwo has moved forward, and the new slot is flagged and
				// saved the same way as in mapjvt, so a later seek can start from it.
				this.gxpvwo = (byte)(this.gxpvwo + wcrmye.sqfrgc(2));
				if (!this.mapjwc())
				{
					return wcrmye.sqfrgc(3) != 0;
				}
				this.gxpvxf[this.gxpvwo].pjecrr = wcrmye.sqfrgc(2) != 0;
				int slotStep = wcrhxi.nyjgxp(116);
				bool filling = true;
				while (filling)
				{
					slotStep ^= wcrmye.sqfrgc(2486);
					switch (slotStep)
					{
					case -141:
						this.gxpvxf[this.gxpvwo].pjecru = this.gxpvye - this.gxpvyh;
						slotStep = -26;
						break;
					case -140:
						slotStep = -27;
						break;
					case -139:
						this.gxpvxf[this.gxpvwo].pjecrs = this.gxpvyb;
						slotStep = wcrlfq.lhpauk(120);
						break;
					case -138:
						this.gxpvxf[this.gxpvwo].pjecrt = this.gxpvyc;
						slotStep = -30;
						break;
					case -137:
						this.gxpvxf[this.gxpvwo].pjecrv = this.gxpvyg + this.gxpvyh;
						filling = false;
						break;
					default:
						slotStep = wcrhxi.nyjgxp(116);
						break;
					}
				}
			}
			return wcrmye.sqfrgc(2) != 0;
		}
		/// <summary>
		/// Creates the helper objects, calls mapjwy, mapjwz and mapjxa in turn and returns early if
		/// any of them fails; it sets gxpvxh only when all of them succeed.
		/// </summary>
		private bool mapjvv()
		{
			int row = 0;
			this.gxpvyk = (wcrizg.fesgvl)wcrmye.sqfrgc(3);
			this.gxpvwv = (byte)wcrmye.sqfrgc(3);
			this.gxpvxm = new wcrjab(this);
			if (!this.mapjwy())
			{
				return wcrmye.sqfrgc(3) != 0;
			}
			this.gxpvxk = wcrmye.sqfrgc(2) != 0;
			// In this chain gxpvxn has to be created before it is assigned to gxpvwg.mokpdd, and a
			// zero result from mapjwz ends the call.
			int setupStep = wcrmye.sqfrgc(2);
			bool settingUp = true;
			while (settingUp)
			{
				setupStep ^= wcrmye.sqfrgc(2505);
				switch (setupStep)
				{
				case 152:
					this.gxpvwg.mokpdd = this.gxpvxn;
					setupStep = 0;
					break;
				case 153:
					setupStep = 2;
					break;
				case 154:
					this.gxpvxn = new wcrjac(this);
					setupStep = 3;
					break;
				case 155:
					if ((int)this.mapjwz(wcrmye.sqfrgc(2) != 0) == 0)
					{
						return wcrmye.sqfrgc(3) != 0;
					}
					setupStep = wcrmye.sqfrgc(47);
					break;
				case 156:
					settingUp = false;
					break;
				default:
					setupStep = wcrmye.sqfrgc(2);
					break;
				}
			}
			// The buffer setup runs only when gxpvwr is false and gxpvwp is greater than
			// sqfrgc(2); otherwise the else branch sets gxpvwg's mode fields and the direct
			// counts.
			if (!this.gxpvwr && this.gxpvwp > wcrmye.sqfrgc(2))
			{
				this.gxpvwg.mokpdn = wcrmye.sqfrgc(2) != 0;
				this.gxpvwg.mokpdp = wcrmye.sqfrgc(3) != 0;
				this.gxpvxl = (byte)wcrmye.sqfrgc(3);
				// gxpvxo is set at the end of the allocation, so a later call reuses the buffers
				// and the counts worked out here instead of allocating them again.
				if (!this.gxpvxo)
				{
					// gxpvxp is gxpvwk rounded with integer division to a whole multiple of
					// gxpvvx*sqfrgc(4); gxpvxr then divides it by gxpvvx.
					this.gxpvxp = (uint)(((long)this.gxpvwk + this.gxpvvx * wcrmye.sqfrgc(4) - wcrmye.sqfrgc(2)) / (this.gxpvvx * wcrmye.sqfrgc(4)) * (long)this.gxpvvx * wcrmye.sqfrgc(4));
					int bufferStep = wcrmgg.ysckcj.tehujm(121);
					bool allocating = true;
					while (allocating)
					{
						bufferStep ^= wcrmye.sqfrgc(2480);
						switch (bufferStep)
						{
						case -154:
							this.gxpvxr = this.gxpvxp / this.gxpvvx;
							bufferStep = -28;
							break;
						case -153:
							bufferStep = -22;
							break;
						case -152:
							this.gxpvxt = new byte[(int)this.gxpvxq][];
							bufferStep = -25;
							break;
						case -151:
							this.gxpvxs = (uint)wcrmye.sqfrgc(4);
							bufferStep = -27;
							break;
						case -150:
							row = wcrmye.sqfrgc(3);
							bufferStep = -31;
							break;
						case -149:
							this.gxpvxq = (uint)(this.gxpvvy * wcrmye.sqfrgc(4));
							bufferStep = -21;
							break;
						case -148:
							// This case reads gxpvxq, gxpvxp, gxpvxs, gxpvxr and row, so the chain
							// has to reach the cases that set them first: gxpvxq rows of gxpvxp
							// bytes, then two sets of gxpvxs arrays of gxpvxr bytes each.
							for (; row < this.gxpvxq; row += wcrmye.sqfrgc(2))
							{
								this.gxpvxt[row] = new byte[(int)this.gxpvxp];
							}
							this.gxpvxu = new byte[(int)this.gxpvxs][];
							this.gxpvxv = new byte[(int)this.gxpvxs][];
							for (int plane = wcrmye.sqfrgc(3); plane < this.gxpvxs; plane += wcrmye.sqfrgc(2))
							{
								this.gxpvxu[plane] = new byte[(int)this.gxpvxr];
								this.gxpvxv[plane] = new byte[(int)this.gxpvxr];
							}
							// gxpvxw stores references to the same row arrays, not copies, so
							// writes made through gxpvxw land in gxpvxt, gxpvxu and gxpvxv.
							this.gxpvxw = new byte[wcrmye.sqfrgc(20)][][];
							this.gxpvxw[wcrmye.sqfrgc(3)] = new byte[(int)this.gxpvxq][];
							for (uint index = (uint)wcrmye.sqfrgc(3); index < this.gxpvxq; index += (uint)wcrmye.sqfrgc(2))
							{
								this.gxpvxw[wcrmye.sqfrgc(3)][(int)index] = this.gxpvxt[(int)index];
							}
							this.gxpvxw[wcrmye.sqfrgc(2)] = new byte[(int)this.gxpvxs][];
							for (uint index = (uint)wcrmye.sqfrgc(3); index < this.gxpvxs; index += (uint)wcrmye.sqfrgc(2))
							{
								this.gxpvxw[wcrmye.sqfrgc(2)][(int)index] = this.gxpvxu[(int)index];
							}
							this.gxpvxw[wcrmye.sqfrgc(9)] = new byte[(int)this.gxpvxs][];
							for (uint index = (uint)wcrmye.sqfrgc(3); index < this.gxpvxs; index += (uint)wcrmye.sqfrgc(2))
							{
								this.gxpvxw[wcrmye.sqfrgc(9)][(int)index] = this.gxpvxv[(int)index];
							}
							// gxpvxx is gxpvwk divided by gxpvvx and rounded the same way; gxpvxz
							// and gxpvya are then derived from gxpvxx, gxpvvy and gxpvwl in the
							// next loop.
							this.gxpvxx = (this.gxpvwk + this.gxpvvx - (uint)wcrmye.sqfrgc(2)) / this.gxpvvx;
							int scanStep = wcrjnk.lfyylj(96);
							bool scanning = true;
							while (scanning)
							{
								scanStep ^= wcrmye.sqfrgc(2487);
								switch (scanStep)
								{
								case -145:
									this.gxpvxy = (uint)wcrmye.sqfrgc(3);
									scanStep = -30;
									break;
								case -144:
									this.gxpvxz = (uint)((long)this.gxpvxx * (this.gxpvvy * this.gxpvvx + wcrmye.sqfrgc(9)));
									scanStep = -29;
									break;
								case -143:
									this.gxpvya = (this.gxpvwl + this.gxpvvy - (uint)wcrmye.sqfrgc(2)) / this.gxpvvy;
									scanStep = wcrlfq.lhpauk(107);
									break;
								case -142:
									this.gxpvxo = wcrmye.sqfrgc(2) != 0;
									scanStep = -26;
									break;
								case -141:
									scanStep = -31;
									break;
								case -140:
									scanning = false;
									break;
								default:
									scanStep = wcrjnk.lfyylj(96);
									break;
								}
							}
							allocating = false;
							break;
						default:
							bufferStep = wcrmgg.ysckcj.tehujm(121);
							break;
						}
					}
				}
			}
			else
			{
				// gxpvyn chooses which values mokpdh and mokpdj get; with no buffers in this
				// branch, gxpvxz is just gxpvwp times gxpvwk and gxpvya is gxpvwl.
				if (this.gxpvyn)
				{
					this.gxpvwg.mokpdp = wcrmye.sqfrgc(3) != 0;
					this.gxpvwg.mokpdh = (wcriwb)wcrmye.sqfrgc(20);
					this.gxpvwg.mokpdj = (wcriwb)wcrmye.sqfrgc(9);
				}
				else
				{
					this.gxpvwg.mokpdh = (wcriwb)wcrmye.sqfrgc(3);
					this.gxpvwg.mokpdj = (wcriwb)wcrmye.sqfrgc(3);
				}
				this.gxpvxl = (byte)wcrmye.sqfrgc(2);
				this.gxpvxz = this.gxpvwp * this.gxpvwk;
				this.gxpvya = this.gxpvwl;
			}
			if (!this.mapjxa())
			{
				return wcrmye.sqfrgc(3) != 0;
			}
			this.gxpvxh = wcrmye.sqfrgc(2) != 0;
			return wcrmye.sqfrgc(2) != 0;
		}
		/// <summary>
		/// Undoes what mapjvv set up: bkkjpm is called on gxpvwg and gxpvxk goes back to the
		/// sqfrgc(3)-based value.
		/// </summary>
		private void mapjvw()
		{
			this.gxpvwg.bkkjpm();
			this.gxpvxk = wcrmye.sqfrgc(3) != 0;
		}
		/// <summary>
		/// Returns the sqfrgc(2)-based result early whenever gxpvwq is set, and also after the
		/// first successful pass, once gxpvww skips the one-time setup at the end.
		/// </summary>
		private bool mapjvx()
		{
			// gxpvwh is only fetched while it is still zero, so later calls reuse the cached
			// value.
			if (this.gxpvwh == 0u)
			{
				this.gxpvwh = (uint)this.gxpvsp.adepnl().ehvuap(this.gxpvsp.lsbxab);
			}
			// The gxpvvs/gxpvvt range is clamped to gxpvwh: if the start is past the end, both are
			// reset; if the length is zero or runs past the end, it is cut down, for example 100,
			// 90 and 20 become a length of 10.
			if (this.gxpvvs != 0u)
			{
				if (this.gxpvvs >= this.gxpvwh)
				{
					this.gxpvvs = (uint)wcrmye.sqfrgc(3);
					this.gxpvvt = (uint)wcrmye.sqfrgc(3);
				}
				else if (this.gxpvvt == 0u || this.gxpvvs + this.gxpvvt > this.gxpvwh)
				{
					this.gxpvvt = this.gxpvwh - this.gxpvvs;
				}
			}
			this.gxpvyb = (wcrizg.fesgvk)wcrmye.sqfrgc(3);
			int step = wcrlfq.lhpauk(120);
			int dispatch = wcrmye.sqfrgc(99);
			bool resetting = true;
			while (resetting)
			{
				dispatch ^= wcrmye.sqfrgc(2336);
				switch (dispatch)
				{
				case 153:
					switch (step)
					{
					case -153:
						this.gxpvyd = (uint)this.gxpvsp.lsbwzq.esxuom;
						step = -28;
						break;
					case -152:
						step = -27;
						break;
					case -151:
						this.gxpvyg = (uint)wcrmye.sqfrgc(3);
						step = -26;
						break;
					case -150:
						this.gxpvyc = (uint)wcrmye.sqfrgc(3);
						step = -22;
						break;
					case -149:
						resetting = false;
						continue;
					default:
						dispatch = 20;
						continue;
					}
					step ^= wcrmye.sqfrgc(2480);
					dispatch = wcrmye.sqfrgc(101);
					break;
				case 154:
					dispatch = 21;
					break;
				case 155:
					step = wcrlfq.lhpauk(120);
					dispatch = wcrmye.sqfrgc(99);
					break;
				case 156:
					step ^= wcrmye.sqfrgc(2480);
					dispatch = wcrmye.sqfrgc(101);
					break;
				default:
					dispatch = wcrmye.sqfrgc(101);
					break;
				}
			}
			this.gxpvyh = (ushort)wcrmye.sqfrgc(3);
			byte marker;
			ushort length;
			do
			{
				if (!this.mapjwi(out marker))
				{
					return wcrmye.sqfrgc(3) != 0;
				}
				// A first byte that is not the sqfrgc(27) prefix breaks out of the loop and goes
				// straight to the checks after it.
				if (marker != wcrmye.sqfrgc(27))
				{
					break;
				}
				this.mapjwj();
				do
				{
					if (!this.mapjwh(out marker))
					{
						return wcrmye.sqfrgc(3) != 0;
					}
				}
				while (marker == wcrmye.sqfrgc(27));
				bool unexpected = false;
				// The marker is first matched as an offset from sqfrgc(207) and, failing that, as
				// an offset from sqfrgc(2276); offsets not listed end the call through the
				// unexpected report.
				switch (marker - wcrmye.sqfrgc(207))
				{
				case 0:
				case 1:
				case 3:
					if (!this.mapjwb(marker))
					{
						return wcrmye.sqfrgc(3) != 0;
					}
					// Inside this do-while, continue jumps to the loop condition, so the loop
					// stops as soon as the marker equals sqfrgc(2280).
					if (!this.gxpvwq)
					{
						continue;
					}
					return wcrmye.sqfrgc(2) != 0;
				case 2:
					unexpected = true;
					break;
				case 4:
					if (this.mapjwa())
					{
						continue;
					}
					return wcrmye.sqfrgc(3) != 0;
				default:
					switch (marker - wcrmye.sqfrgc(2276))
					{
					case 0:
						continue;
					// This offset breaks out of both switches without a report, so it goes on to
					// the gxpvwq check and mapjwc.
					case 2:
						break;
					case 3:
						if (this.mapjvz())
						{
							continue;
						}
						return wcrmye.sqfrgc(3) != 0;
					case 5:
						if (this.mapjvy())
						{
							continue;
						}
						return wcrmye.sqfrgc(3) != 0;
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
						// These segments are skipped: the length read must be at least sqfrgc(9)
						// bytes, only what is left after that is passed to mapjwm, and a length of
						// exactly sqfrgc(9) skips nothing.
						if (!this.mapjwk(out length))
						{
							return wcrmye.sqfrgc(3) != 0;
						}
						if (length < wcrmye.sqfrgc(9))
						{
							// When gxpvwq is set, a short length still ends the call but nothing
							// is reported.
							if (!this.gxpvwq)
							{
								wcriyt.adepoz(this.gxpvsp, this.gxpvsp.lsbxab, wcrmyh.sqfrgm("", 62382), wcrmyh.sqfrgm("", 59749), new object[wcrmye.sqfrgc(3)]);
							}
							return wcrmye.sqfrgc(3) != 0;
						}
						if (length > wcrmye.sqfrgc(9))
						{
							this.mapjwm((ushort)(length - wcrmye.sqfrgc(9)));
						}
						continue;
					default:
						unexpected = true;
						break;
					}
					break;
				}
				if (unexpected)
				{
					object[] args = new object[wcrmye.sqfrgc(2)];
					args[wcrmye.sqfrgc(3)] = marker;
					wcriyt.adepoz(this.gxpvsp, this.gxpvsp.lsbxab, wcrmyh.sqfrgm("", 62382), wcrmyh.sqfrgm("", 60530), args);
					return wcrmye.sqfrgc(3) != 0;
				}
				if (this.gxpvwq)
				{
					return wcrmye.sqfrgc(2) != 0;
				}
				if (!this.mapjwc())
				{
					return wcrmye.sqfrgc(3) != 0;
				}
			}
			while (marker != wcrmye.sqfrgc(2280));
			if (this.gxpvwq)
			{
				return wcrmye.sqfrgc(2) != 0;
			}
			if (this.gxpvww)
			{
				return wcrmye.sqfrgc(2) != 0;
			}
			if (!this.mapjwd())
			{
				return wcrmye.sqfrgc(3) != 0;
			}
			this.gxpvwx = (byte)wcrmye.sqfrgc(207);
			// gxpvxa gets each index below gxpvwn mapped to itself, and gxpvxd does the same from
			// sqfrgc(2) upward after mapjwf.
			for (byte index = (byte)wcrmye.sqfrgc(3); index < this.gxpvwn; index = (byte)(index + wcrmye.sqfrgc(2)))
			{
				this.gxpvxa[index] = index;
			}
			// The first gxpvxb entry packs gxpvvx shifted left by sqfrgc(10) together with gxpvvy
			// in the low bits; the other entries get a fixed value.
			this.gxpvxb[wcrmye.sqfrgc(3)] = (byte)(this.gxpvvx << wcrmye.sqfrgc(10) | this.gxpvvy);
			for (byte index = (byte)wcrmye.sqfrgc(2); index < this.gxpvwn; index = (byte)(index + wcrmye.sqfrgc(2)))
			{
				this.gxpvxb[index] = (byte)wcrmye.sqfrgc(98);
			}
			this.gxpvwy = this.gxpvwk;
			// This chain sets gxpvww before mapjwe runs, so even if mapjwe fails, a later call
			// returns early at the gxpvww check instead of running this setup again.
			int initStep = wcrmye.sqfrgc(108);
			bool initializing = true;
			while (initializing)
			{
				initStep ^= wcrmye.sqfrgc(2358);
				switch (initStep)
				{
				case 141:
					if (!this.mapjwe())
					{
						return wcrmye.sqfrgc(3) != 0;
					}
					initStep = 1;
					break;
				case 142:
					this.gxpvww = wcrmye.sqfrgc(2) != 0;
					initStep = wcrmye.sqfrgc(107);
					break;
				case 143:
					this.gxpvwz = this.gxpvwm;
					initStep = 30;
					break;
				case 144:
					initStep = 0;
					break;
				case 145:
					initializing = false;
					break;
				default:
					initStep = wcrmye.sqfrgc(108);
					break;
				}
			}
			if (!this.mapjwf())
			{
				return wcrmye.sqfrgc(3) != 0;
			}
			for (byte index = (byte)wcrmye.sqfrgc(2); index < this.gxpvwn; index = (byte)(index + wcrmye.sqfrgc(2)))
			{
				this.gxpvxd[index] = index;
			}
			return wcrmye.sqfrgc(2) != 0;
		}
		/// <summary>
		/// The first ushort read must equal sqfrgc(10) or the mismatch is reported; the second one
		/// replaces gxpvwf, including any value mapjvt computed.
		/// </summary>
		private bool mapjvy()
		{
			ushort value;
			if (!this.mapjwk(out value))
			{
				return wcrmye.sqfrgc(3) != 0;
			}
			if (value != wcrmye.sqfrgc(10))
			{
				wcriyt.adepoz(this.gxpvsp, this.gxpvsp.lsbxab, wcrmyh.sqfrgm("", 58164), wcrmyh.sqfrgm("", 58576), new object[wcrmye.sqfrgc(3)]);
				return wcrmye.sqfrgc(3) != 0;
			}
			if (!this.mapjwk(out value))
			{
				return wcrmye.sqfrgc(3) != 0;
			}
			this.gxpvwf = value;
			return wcrmye.sqfrgc(2) != 0;
		}
	}
}
