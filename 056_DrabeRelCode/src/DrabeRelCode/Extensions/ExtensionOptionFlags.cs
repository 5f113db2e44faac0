/*
 * Holds seven independent boolean options, each a property that reads and writes its own private
 * field with no checks or side effects. There is no constructor, so every option starts as false
 * until a caller sets it.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class ExtensionOptionFlags
	{
		public bool Option1
		{
			get
			{
				return this.option1;
			}
			set
			{
				this.option1 = value;
			}
		}

		public bool Option2
		{
			get
			{
				return this.option2;
			}
			set
			{
				this.option2 = value;
			}
		}

		public bool Option3
		{
			get
			{
				return this.option3;
			}
			set
			{
				this.option3 = value;
			}
		}

		public bool Option4
		{
			get
			{
				return this.option4;
			}
			set
			{
				this.option4 = value;
			}
		}

		public bool Option5
		{
			get
			{
				return this.option5;
			}
			set
			{
				this.option5 = value;
			}
		}

		public bool Option6
		{
			get
			{
				return this.option6;
			}
			set
			{
				this.option6 = value;
			}
		}

		public bool Option7
		{
			get
			{
				return this.option7;
			}
			set
			{
				this.option7 = value;
			}
		}

		/// <summary>
		/// The backing fields keep their default of false; nothing else in this class writes them.
		/// </summary>
		private bool option1;

		private bool option2;

		private bool option3;

		private bool option4;

		private bool option5;

		private bool option6;

		private bool option7;
	}
}
