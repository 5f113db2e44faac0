/*
 * Carries a one-byte tag, an int length and a byte array, each exposed through a get-only
 * property, so after construction only the array's bytes can change.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class DataBlock
	{
		private byte tag;

		private int length;

		private byte[] data;

		/// <summary>
		/// The tag is stored at once, while length is stored and a size-byte array allocated only
		/// in state 6 when second is 89 and first is -79 or -81; the loop exits only when first
		/// reaches -78 there.
		/// </summary>
		internal DataBlock(byte tag, int length, int size)
		{
			this.tag = tag;
			int first = 0;
			int second = 0;
			int third = 0;
			int state = 0;
			while (true)
			{
				switch (state)
				{
				case 0:
					first = upnojs.icisvv(90);
					second = upnrho.qvqupb(73);
					state = 1;
					break;
				case 1:
					second ^= upnrho.qvqupb(234);
					state = 2;
					break;
				case 2:
					third = upnoxw.ctosmp(84);
					state = 3;
					break;
				case 3:
					third ^= upnrho.qvqupb(180);
					// Offsetting third by 80 maps it onto the next state.
					switch (third + 80)
					{
					case 0:
						third = upnour.omedsk(58);
						state = 3;
						break;
					case 1:
						state = 5;
						break;
					case 2:
						state = 6;
						break;
					case 3:
						state = 1;
						break;
					default:
						state = 2;
						break;
					}
					break;
				case 4:
					first ^= upnrho.qvqupb(190);
					state = 5;
					break;
				case 5:
					second = upnrho.qvqupb(29);
					third = -32;
					state = 3;
					break;
				case 6:
					switch (second)
					{
					case 87:
						second = 11;
						state = 1;
						break;
					case 88:
						state = 0;
						break;
					case 89:
						switch (first)
						{
						case -81:
							this.data = new byte[size];
							first = -28;
							state = 4;
							break;
						case -80:
							first = -26;
							state = 4;
							break;
						case -79:
							this.length = length;
							first = upnmvr.tpuqkp(52);
							state = 4;
							break;
						case -78:
							return;
						default:
							second = 4;
							state = 1;
							break;
						}
						break;
					case 90:
						state = 4;
						break;
					default:
						third = -30;
						state = 3;
						break;
					}
					break;
				}
			}
		}

		public byte Tag
		{
			get
			{
				return this.tag;
			}
		}

		public int Length
		{
			get
			{
				return this.length;
			}
		}

		/// <summary>
		/// Returns the stored array itself, so writes through it change this block's bytes.
		/// </summary>
		public byte[] Data
		{
			get
			{
				return this.data;
			}
		}
	}
}
