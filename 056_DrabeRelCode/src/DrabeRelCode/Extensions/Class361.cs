/*
 * Three field-like classes built on upnqqe read and write entries of their xwlfwa dictionary,
 * using keys from upnrhr.qvqupl. upnqqg finds an appearance state name and appends a field value
 * to a list. upnqqh adds two text properties and a boolean isuknw. When orypwj holds, isuknw reads
 * and writes state entries on two child dictionaries in orypwh.ifanjp.vwjruk; otherwise it uses
 * its own dictionary. upnqqi finds option entries by value or by index. The nested ymnrxp and
 * vhyeql classes each build an upnqjn descriptor from their own type on first read and keep it in
 * a static field.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions { 
	/// <summary>
	/// Shared base for upnqqh: supplies the appearance-state lookup used by its isuknw setter.
	/// </summary>
	internal abstract class upnqqg : upnqqe { 
		protected upnqqg(upnqjw widget) : base(widget) { 
		}

		protected upnqqg(upnqjv dictionary) : base(dictionary) { 
		}

		/// <summary>
		/// Goes two levels deep (appearance dictionary, then its states dictionary) and returns the
		/// first state key that differs from the excluded key. It returns null if either level is
		/// missing or every key is the excluded one. The result depends on the key order of
		/// states.xwlfwa.
		/// </summary>
		protected string nxfxxb() {
			var appearance = xwlfwa[upnrhr.qvqupl("", 61603)] as upnqjv;
			if(appearance == null) {
				return null;
			}
			var states = appearance.xwlfwa[upnrhr.qvqupl("", 59361)] as upnqjv;
			if(states != null) {
				foreach(var stateName in states.xwlfwa.Keys) {
					if(stateName != upnrhr.qvqupl("", 60729)) {
						return stateName;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Reads the field value, substitutes a default when the stored value is empty, and appends
		/// it to values only when its length exceeds upnrho.qvqupb(3).
		/// </summary>
		internal override void nxfxxc(ref List<string> values, string prefix) {
			string value = xwlfwa.vbhhle(upnrhr.qvqupl("", 59539));
			if(value == string.Empty) {
				value = upnrhr.qvqupl("", 59356);
			}
			// A non-empty prefix is joined to the value with a separator, and the method returns
			// early so the bare value is not added as well.
			if(value.Length > upnrho.qvqupb(3)) {
				if(!string.IsNullOrEmpty(prefix)) {
					values.Add(prefix + upnrhr.qvqupl("", 63718) + value);
					return;
				}
				values.Add(value);
			}
		}

		public class cvvjrh : upnqqe.fnxosw { 
			public cvvjrh() { 
			}
		}
	}

	internal sealed class upnqqh : upnqqg { 
		private string primaryText = upnrhr.qvqupl("", 57592);
		private string secondaryText = upnrhr.qvqupl("", 60384);

		/// <summary>
		/// The widget constructor also stores the widget in jmxmoj. The dictionary constructor
		/// instead replaces both text defaults with other strings.
		/// </summary>
		internal upnqqh(upnqjw widget) : base(widget) { 
			jmxmoj = widget;
		}

		internal upnqqh(upnqjv dictionary) : base(dictionary) { 
			primaryText = upnrhr.qvqupl("", 58235);
			secondaryText = upnrhr.qvqupl("", 61698);
		}

		internal override upnqjn ycplcg { 
			get { 
				return ymnrxp.khdabj;
			}
		}

		public string isuknu { 
			get { 
				return primaryText;
			}
			set { 
				primaryText = value;
			}
		}

		public string isuknv { 
			get { 
				return secondaryText;
			}
			set { 
				secondaryText = value;
			}
		}

		/// <summary>
		/// Boolean state stored as a name. When orypwj holds, it is taken from the child at index
		/// upnrho.qvqupb(3). Otherwise it comes from this field's own entry.
		/// </summary>
		public bool isuknw { 
			get { 
				if(orypwj) {
					// Any child count other than upnrho.qvqupb(9) skips the child lookup entirely.
					if(orypwh.ifanjp.vwjruk.Length != upnrho.qvqupb(9)) {
						return upnrho.qvqupb(3) != 0;
					}
					string kidState = ((orypwh.ifanjp.vwjruk[upnrho.qvqupb(3)] as upnqpk).gapkuv as upnqjv).xwlfwa.vbhhle(upnrhr.qvqupl("", 58457));
					// An empty child state and a state equal to the first compared name both give
					// the fixed fallback. Any other name gives true unless it equals the second
					// compared name.
					if(kidState.Length != 0) {
						if(kidState != upnrhr.qvqupl("", 60978)) {
							return kidState != upnrhr.qvqupl("", 62401);
						}
						return upnrho.qvqupb(3) != 0;
					}
					return upnrho.qvqupb(3) != 0;
				}
				// Without children, any non-empty state except the compared name reads as true.
				string state = xwlfwa.vbhhle(upnrhr.qvqupl("", 58457));
				if(state.Length != 0) {
					return state != upnrhr.qvqupl("", 60978);
				}
				return upnrho.qvqupb(3) != 0;
			}
			set { 
				// With children, the setter leaves everything unchanged unless the child count
				// equals upnrho.qvqupb(9).
				if(orypwj) {
					if(orypwh.ifanjp.vwjruk.Length != upnrho.qvqupb(9)) {
						return;
					}
					// Setting true gives the child at upnrho.qvqupb(3) its first state name other
					// than the excluded one. It gives the child at upnrho.qvqupb(2) the excluded
					// name itself. Setting false swaps the two children. Each child gets the
					// chosen name written under two keys.
					if(value) {
						string stateName = string.Empty;
						var appearance = ((orypwh.ifanjp.vwjruk[upnrho.qvqupb(3)] as upnqpk).gapkuv as upnqjv).xwlfwa[upnrhr.qvqupl("", 63597)] as upnqjv;
						if(appearance != null) {
							var states = appearance.xwlfwa[upnrhr.qvqupl("", 58309)] as upnqjv;
							if(states != null) {
								foreach(var key in states.xwlfwa.Keys) {
									if(key != upnrhr.qvqupl("", 63355)) {
										stateName = key;
										break;
									}
								}
							}
						}
						if(stateName.Length != 0) {
							((orypwh.ifanjp.vwjruk[upnrho.qvqupb(3)] as upnqpk).gapkuv as upnqjv).xwlfwa.vbhhlm(upnrhr.qvqupl("", 58380), stateName);
							((orypwh.ifanjp.vwjruk[upnrho.qvqupb(3)] as upnqpk).gapkuv as upnqjv).xwlfwa.vbhhlm(upnrhr.qvqupl("", 60226), stateName);
						}
						appearance = ((orypwh.ifanjp.vwjruk[upnrho.qvqupb(2)] as upnqpk).gapkuv as upnqjv).xwlfwa[upnrhr.qvqupl("", 63597)] as upnqjv;
						if(appearance != null) {
							var states = appearance.xwlfwa[upnrhr.qvqupl("", 58309)] as upnqjv;
							if(states != null) {
								foreach(var key in states.xwlfwa.Keys) {
									if(key == upnrhr.qvqupl("", 63355)) {
										stateName = key;
										break;
									}
								}
							}
						}
						// Stops before the second child is written when no state name has been
						// found.
						if(stateName.Length == 0) {
							return;
						}
						((orypwh.ifanjp.vwjruk[upnrho.qvqupb(2)] as upnqpk).gapkuv as upnqjv).xwlfwa.vbhhlm(upnrhr.qvqupl("", 58380), stateName);
						((orypwh.ifanjp.vwjruk[upnrho.qvqupb(2)] as upnqpk).gapkuv as upnqjv).xwlfwa.vbhhlm(upnrhr.qvqupl("", 60226), stateName);
						return;
					}
					else {
						string stateName = string.Empty;
						var appearance = ((orypwh.ifanjp.vwjruk[upnrho.qvqupb(2)] as upnqpk).gapkuv as upnqjv).xwlfwa[upnrhr.qvqupl("", 63597)] as upnqjv;
						if(appearance != null) {
							var states = appearance.xwlfwa[upnrhr.qvqupl("", 58309)] as upnqjv;
							if(states != null) {
								foreach(var key in states.xwlfwa.Keys) {
									if(key != upnrhr.qvqupl("", 63355)) {
										stateName = key;
										break;
									}
								}
							}
						}
						if(stateName.Length != 0) {
							((orypwh.ifanjp.vwjruk[upnrho.qvqupb(2)] as upnqpk).gapkuv as upnqjv).xwlfwa.vbhhlm(upnrhr.qvqupl("", 58380), stateName);
							((orypwh.ifanjp.vwjruk[upnrho.qvqupb(2)] as upnqpk).gapkuv as upnqjv).xwlfwa.vbhhlm(upnrhr.qvqupl("", 60226), stateName);
						}
						appearance = ((orypwh.ifanjp.vwjruk[upnrho.qvqupb(3)] as upnqpk).gapkuv as upnqjv).xwlfwa[upnrhr.qvqupl("", 63597)] as upnqjv;
						if(appearance != null) {
							var states = appearance.xwlfwa[upnrhr.qvqupl("", 58309)] as upnqjv;
							if(states != null) {
								foreach(var key in states.xwlfwa.Keys) {
									if(key == upnrhr.qvqupl("", 63355)) {
										stateName = key;
										break;
									}
								}
							}
						}
						if(stateName.Length != 0) {
							((orypwh.ifanjp.vwjruk[upnrho.qvqupb(3)] as upnqpk).gapkuv as upnqjv).xwlfwa.vbhhlm(upnrhr.qvqupl("", 58380), stateName);
							((orypwh.ifanjp.vwjruk[upnrho.qvqupb(3)] as upnqpk).gapkuv as upnqjv).xwlfwa.vbhhlm(upnrhr.qvqupl("", 60226), stateName);
						}
					}
				} 
				else {
					// Without children, true writes the name from nxfxxb, which can be null, and
					// false writes the excluded name. Both keys get the same value.
					string stateName = value ? nxfxxb() : upnrhr.qvqupl("", 63355);
					xwlfwa.vbhhlm(upnrhr.qvqupl("", 60226), stateName);
					xwlfwa.vbhhlm(upnrhr.qvqupl("", 58380), stateName);
				}
			}
		}

		public class ymnrxp : upnqqg.cvvjrh { 
			[upnqiy(upnqix.dbllmu | upnqix.dbllmx | upnqix.dbllnb | upnqix.dbllnt)]
			public const string wkprsr = "/Opt";
			private static upnqjn cachedDescriptor;

			/// <summary>
			/// The descriptor is computed on first read and reused on later reads.
			/// </summary>
			internal static upnqjn khdabj { 
				get { 
					var descriptor = cachedDescriptor;
					if(descriptor == null) {
						descriptor = upnqjl.syyhtz(typeof(upnqqh.ymnrxp));
						cachedDescriptor = descriptor;
					}
					return descriptor;
				}
			}
		}
	}

	internal abstract class upnqqi : upnqqe { 
		protected upnqqi(upnqjw widget) : base(widget) { 
		}

		protected upnqqi(upnqjv dictionary) : base(dictionary) { 
		}

		/// <summary>
		/// Scans the options array at indices upnrho.qvqupb(3), then every upnrho.qvqupb(2) steps
		/// after. A plain upnqky entry matches by its string form. An upnqjo entry matches by its
		/// first element. The method returns -1 if no entry matches or the options array is
		/// missing.
		/// </summary>
		protected int nrdkgc(string optionValue) {
			var options = xwlfwa.vbhhko(upnrhr.qvqupl("", 61517));
			if(options == null) {
				return -1;
			}
			int count = options.ifanjp.Count;
			int index = upnrho.qvqupb(3);
			while(index < count) {
				var option = options.ifanjp[index];
				if(option is upnqky) {
					if(option.ToString() == optionValue) {
						return index;
					}
				}
				else if(option is upnqjo) {
					var pair = (upnqjo)option;
					if(pair.ifanjp.Count != 0) {
						if(pair.ifanjp[upnrho.qvqupb(3)].ToString() == optionValue) {
							return index;
						}
					}
				}
				index += upnrho.qvqupb(2);
			}
			return -1;
		}

		/// <summary>
		/// Reads the options under a different key from nrdkgc. It returns string.Empty when they
		/// are missing or the entry has no usable text. An index below upnrho.qvqupb(3), or at or
		/// above the entry count, throws ArgumentOutOfRangeException.
		/// </summary>
		protected string nrdkgd(int index) {
			var options = xwlfwa.vbhhko(upnrhr.qvqupl("", 58646));
			if(options == null) {
				return string.Empty;
			}
			int count = options.ifanjp.Count;
			if(index < upnrho.qvqupb(3)) {
				throw new ArgumentOutOfRangeException(upnrhr.qvqupl("", 60362));
			}
			if(index >= count) {
				throw new ArgumentOutOfRangeException(upnrhr.qvqupl("", 60362));
			}
			var option = options.ifanjp[index];
			if(option is upnqky) {
				return option.ToString();
			}
			if(option is upnqjo) {
				var pair = (upnqjo)option;
				if(pair.ifanjp.Count != 0) {
					return pair.ifanjp[upnrho.qvqupb(3)].ToString();
				}
			}
			return string.Empty;
		}

		internal override upnqjn ycplcg { 
			get { 
				return vhyeql.hpspbl;
			}
		}

		public class vhyeql : upnqqe.fnxosw { 
			[upnqiy(upnqix.dbllnb | upnqix.dbllnt)]
			public const string wkprrw = "/I";
			[upnqiy(upnqix.dbllnb | upnqix.dbllnt)]
			public const string wkprsr = "/Opt";
			[upnqiy(upnqix.dbllmx | upnqix.dbllnt)]
			public const string wkprss = "/TI";
			private static upnqjn cachedDescriptor;

			/// <summary>
			/// Lazily creates and caches the descriptor for vhyeql, the same way ymnrxp.khdabj
			/// does.
			/// </summary>
			internal static upnqjn hpspbl { 
				get { 
					var descriptor = cachedDescriptor;
					if(descriptor == null) {
						descriptor = upnqjl.syyhtz(typeof(upnqqi.vhyeql));
						cachedDescriptor = descriptor;
					}
					return descriptor;
				}
			}
		}
	}
}
