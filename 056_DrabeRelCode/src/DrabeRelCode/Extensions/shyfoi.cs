/*
 * Holds one shyfoh value, one shyfox value, ten strings, two flags and a System.Version as a
 * mutable record. Each value sits behind a public property that reads or writes its own private
 * field directly, with no checks or conversion.
 */
using System;

namespace DrabeRelCode.Extensions {
	/// <summary>
	/// It is sealed and internal. Callers in this assembly fill it by setting properties in any
	/// order, and unset strings and the Version stay null.
	/// </summary>
	internal sealed class shyfoi {
		private shyfoh kind;

		private string firstText;

		private string secondText;

		private string thirdText;

		private bool firstFlag;

		private shyfox option;

		private bool secondFlag;

		private Version version;

		private string fourthText;

		private string fifthText;

		private string sixthText;

		private string seventhText;

		private string eighthText;

		private string ninthText;

		private string tenthText;

		public shyfoh agcokw {
			get {
				return this.kind;
			}
			set {
				this.kind = value;
			}
		}

		public string agcokx {
			get {
				return this.firstText;
			}
			set {
				this.firstText = value;
			}
		}

		public string agcoky {
			get {
				return this.secondText;
			}
			set {
				this.secondText = value;
			}
		}

		public string agcokz {
			get {
				return this.thirdText;
			}
			set {
				this.thirdText = value;
			}
		}

		public bool agcola {
			get {
				return this.firstFlag;
			}
			set {
				this.firstFlag = value;
			}
		}

		public shyfox agcolb {
			get {
				return this.option;
			}
			set {
				this.option = value;
			}
		}

		public bool agcolc {
			get {
				return this.secondFlag;
			}
			set {
				this.secondFlag = value;
			}
		}

		/// <summary>
		/// The getter returns the same Version object the setter stored; since Version is
		/// immutable, sharing it cannot change this instance's value.
		/// </summary>
		public Version agcold {
			get {
				return this.version;
			}
			set {
				this.version = value;
			}
		}

		public string agcole {
			get {
				return this.fourthText;
			}
			set {
				this.fourthText = value;
			}
		}

		public string agcolf {
			get {
				return this.fifthText;
			}
			set {
				this.fifthText = value;
			}
		}

		public string agcolg {
			get {
				return this.sixthText;
			}
			set {
				this.sixthText = value;
			}
		}

		public string agcolh {
			get {
				return this.seventhText;
			}
			set {
				this.seventhText = value;
			}
		}

		public string agcoli {
			get {
				return this.eighthText;
			}
			set {
				this.eighthText = value;
			}
		}

		public string agcolj {
			get {
				return this.ninthText;
			}
			set {
				this.ninthText = value;
			}
		}

		/// <summary>
		/// As with every property here, null or empty strings are stored exactly as given.
		/// </summary>
		public string agcolk {
			get {
				return this.tenthText;
			}
			set {
				this.tenthText = value;
			}
		}
	}
}
