/*
 * Holds process-wide font settings: a rendering mode that can be fixed only once, and a font
 * provider that can be replaced only while FontCache is not in use. Both setters do their checks
 * inside GlobalLock, and the finally block always releases it.
 */
using System;

namespace DrabeRelCode.Extensions {
	internal static class FontSettings {
		public const string PlatformDefault = "PlatformDefault";

		private static FontRenderingMode renderingMode;

		private static bool renderingModeSet;

		private static FontProvider provider;

		public static FontRenderingMode RenderingMode {
			get {
				// Reading before any set stores a table default through the setter, which locks
				// the mode in. A later set to a different value then throws
				// InvalidOperationException.
				if (!renderingModeSet) {
					RenderingMode = (FontRenderingMode)NumberTable.GetInt32(2);
				}
				return renderingMode;
			}
			set {
				try {
					GlobalLock.Enter();
					if (renderingModeSet) {
						// Setting the same value again returns quietly instead of throwing.
						if (renderingMode == value) {
							return;
						}
						throw new InvalidOperationException(StringCipher.Decode("Rjeu(d!", 63296));
					}
					renderingMode = value;
					renderingModeSet = NumberTable.GetInt32(2) != 0;
				} finally {
					GlobalLock.Exit();
				}
			}
		}

		public static FontProvider Provider {
			get {
				return provider;
			}
			set {
				// Null is rejected before the lock is taken. Assigning the same instance returns
				// before the in-use check runs.
				if (value == null) {
					throw new ArgumentNullException();
				}
				try {
					GlobalLock.Enter();
					if (ReferenceEquals(provider, value)) {
						return;
					}
					if (FontCache.IsInUse) {
						throw new InvalidOperationException(StringCipher.Decode("Wdkn>k!2_T;", 63211));
					}
					provider = value;
				} finally {
					GlobalLock.Exit();
				}
			}
		}
	}
}
