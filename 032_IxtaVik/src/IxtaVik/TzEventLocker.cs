namespace IxtaVik
{
	/// <summary>
	/// Holds event handlers back while code changes what they listen to: Lock and Unlock nest, and
	/// a handler goes on only while the locker is Unlocked. With isLocked set, the count changes
	/// under a lock, for lockers that several threads share; name says what it guards.
	/// </summary>
	public class TzEventLocker
	{
		private readonly object sync = new object();
		private readonly bool isLocked;
		private int count;

		public TzEventLocker() : this(false, null)
		{
		}

		public TzEventLocker(bool isLocked, string name = null)
		{
			this.isLocked = isLocked;
			Name = name;
		}

		public string Name { get; }

		/// <summary>Setting true locks once more, false unlocks once.</summary>
		public bool Locked
		{
			get => count > 0;
			set { if (value) Lock(); else Unlock(); }
		}

		/// <summary>Setting true unlocks once, false locks once more.</summary>
		public bool Unlocked
		{
			get => count == 0;
			set { if (value) Unlock(); else Lock(); }
		}

		public void Lock()
		{
			if (isLocked)
			{
				lock (sync) count++;
			}
			else
			{
				count++;
			}
		}

		/// <summary>
		/// One Unlock undoes one Lock; more Unlocks than Locks leave it unlocked.
		/// </summary>
		public void Unlock()
		{
			if (isLocked)
			{
				lock (sync) { if (count > 0) count--; }
			}
			else if (count > 0)
			{
				count--;
			}
		}
	}
}
