/*
 * Keeps an RGBA color in managed byte fields and copies it into a block of unmanaged memory so
 * native code can read it as four consecutive bytes. Each call to GetPointer, or the implicit nint
 * conversion, frees the previous block before allocating a new one. Only the latest pointer stays
 * valid, and Dispose or the finalizer releases it.
 */
namespace Iron.BarCode.Extensions
{
	internal class ColorSettings : IronSoftware.Pdfium.IMarshalableStruct, System.IDisposable
	{
		public static implicit operator nint(ColorSettings settings)
		{
			return settings.GetPointer(default(System.Nullable<nint>));
		}

		public nint GetPointer(System.Nullable<nint> pointer = default(System.Nullable<nint>))
		{
			// Frees the block from the previous call, so any pointer returned earlier must not be
			// used after this.
			DeletePointer();
			ColorSettings.NativeColor structure = default(ColorSettings.NativeColor);
			structure.R = Red;
			structure.G = Green;
			structure.B = Blue;
			structure.A = Alpha;
			nativeColor = structure;
			// NativeColor holds four byte fields, so the block is four bytes: R, G, B, A.
			pointer = new System.Nullable<nint>(System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf<ColorSettings.NativeColor>(nativeColor)));
			allocatedPointer = pointer.Value;
			// The fDeleteOld argument is false because the fresh block holds no earlier structure
			// to clean up.
			System.Runtime.InteropServices.Marshal.StructureToPtr<ColorSettings.NativeColor>(nativeColor, pointer.Value, false);
			return pointer.Value;
		}

		public byte Red
		{
			get
			{
				return red;
			}
			set
			{
				red = value;
			}
		}

		public byte Green
		{
			get
			{
				return green;
			}
			set
			{
				green = value;
			}
		}

		public byte Blue
		{
			get
			{
				return blue;
			}
			set
			{
				blue = value;
			}
		}

		public byte Alpha
		{
			get
			{
				return alpha;
			}
			set
			{
				alpha = value;
			}
		}

		private ColorSettings.NativeColor nativeColor;

		private byte red;

		private byte green;

		private byte blue;

		private byte alpha;

		public ColorSettings()
		{
			Red = 0;
			Green = 0;
			Blue = 0;
			// Defaults to opaque black, which is 0, 0, 0 with alpha 255.
			Alpha = byte.MaxValue;
		}

		~ColorSettings()
		{
			Dispose();
		}

		public void Dispose()
		{
			DeletePointer();
			System.GC.SuppressFinalize(this);
		}

		public void DeletePointer()
		{
			if (allocatedPointer != System.IntPtr.Zero)
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(allocatedPointer);
			}
			// Resetting to zero makes later calls, such as Dispose after GetPointer, skip freeing
			// the block a second time.
			allocatedPointer = System.IntPtr.Zero;
		}

		private struct NativeColor
		{
			public byte R;

			public byte G;

			public byte B;

			public byte A;
		}

		private nint allocatedPointer = System.IntPtr.Zero;
	}
}
