namespace PelriDor
{
	/// <summary>The window message and virtual key numbers the controls compare with.</summary>
	public static class Win32
	{
		public enum WMsg
		{
			WM_PASTE = 0x0302
		}

		public enum VKeys
		{
			VK_F5 = 0x74
		}
	}
}
