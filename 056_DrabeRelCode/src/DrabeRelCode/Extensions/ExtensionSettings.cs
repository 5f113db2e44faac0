/*
 * Bundles one extension's settings into a single mutable object, each exposed as a plain get/set
 * property over its own field.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class ExtensionSettings
	{
		public wcriib Primary
		{
			get
			{
				return this.primary;
			}
			set
			{
				this.primary = value;
			}
		}

		public ExtensionOptionFlags Flags
		{
			get
			{
				return this.flags;
			}
			set
			{
				this.flags = value;
			}
		}

		public ExtensionSwitches Switches
		{
			get
			{
				return this.switches;
			}
			set
			{
				this.switches = value;
			}
		}

		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		public wcrikx Details
		{
			get
			{
				return this.details;
			}
			set
			{
				this.details = value;
			}
		}

		public bool Toggle
		{
			get
			{
				return this.toggle;
			}
			set
			{
				this.toggle = value;
			}
		}

		/// <summary>
		/// Nothing initializes these fields, so the references start as null and toggle as false;
		/// Flags and Switches must be assigned before anything reads through them.
		/// </summary>
		private wcriib primary;

		private ExtensionOptionFlags flags;

		private ExtensionSwitches switches;

		private string text;

		private wcrikx details;

		private bool toggle;
	}
}
