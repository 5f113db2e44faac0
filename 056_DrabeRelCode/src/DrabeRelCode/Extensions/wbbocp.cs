/*
 * Holds a pair of wbbobp values, where first is optional. When decoded from a sequence, a leading
 * wbbnoh marks first as present. ywlppu writes first through puybfd with a flag and tag, then
 * appends second.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class wbbocp : wbbnnt
	{
		private readonly wbbobp first;

		private readonly wbbobp second;

		public static wbbocp slacnw(object obj)
		{
			if (obj is wbbocp)
			{
				return (wbbocp)obj;
			}
			if (obj != null)
			{
				// Any non-null object other than an instance is first converted by wbbnoc.ewmxww.
				return new wbbocp(wbbnoc.ewmxww(obj));
			}
			return null;
		}

		private wbbocp(wbbnoc sequence)
		{
			// An untagged leading element means first is absent and that element is second.
			// Otherwise first comes from the tagged element and second from the next index.
			if ((object)sequence[wbbqdx.ivdtqr(3)] as wbbnoh == null)
			{
				first = null;
				second = wbbobp.tworcd(sequence[wbbqdx.ivdtqr(3)]);
				return;
			}
			first = wbbobp.tworce(wbbnoh.hjgpdq(sequence[wbbqdx.ivdtqr(3)]), wbbqdx.ivdtqr(2) != 0);
			second = wbbobp.tworcd(sequence[wbbqdx.ivdtqr(2)]);
		}

		public wbbocp(wbbobp second)
			: this(null, second)
		{
		}

		public wbbocp(wbbobp first, wbbobp second)
		{
			this.first = first;
			this.second = second;
		}

		public wbbobp lhlrmv => first;

		public wbbobp lhlrmw => second;

		public override wbbnny ywlppu()
		{
			wbbnnu vector = new wbbnnu();
			vector.puybfd(wbbqdx.ivdtqr(2) != 0, wbbqdx.ivdtqr(3), first);
			vector.puybfa(second);
			return new wbbnpx(vector);
		}
	}
}
