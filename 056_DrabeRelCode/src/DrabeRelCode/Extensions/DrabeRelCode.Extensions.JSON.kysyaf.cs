/*
 * Records the position where parsing failed. Message combines Position with the base message
 * through a format string. The one-argument constructor leaves Position at 0.
 */
using System;

namespace DrabeRelCode.Extensions
{
	[Serializable]
	internal sealed class JsonException : Exception
	{
		private int position;

		public int Position
		{
			get
			{
				return this.position;
			}
		}

		public JsonException(string message)
			: base(message)
		{
		}

		public JsonException(string message, int position)
			: base(message)
		{
			this.position = position;
		}

		public override string Message
		{
			get
			{
				return string.Format(kysykl.gknwmm(kytdko.bpqyoa("", 57571), kytdkl.bpqynq(1138)), this.Position, base.Message);
			}
		}
	}
}
