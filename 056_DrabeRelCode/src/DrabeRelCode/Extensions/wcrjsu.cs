/*
 * Reassembles one identified message of known length from fragments that may arrive in any order
 * or overlap. A sorted list of non-overlapping Range gaps records which byte spans are still
 * unfilled. Each fragment copies only into those gaps and trims or splits them. The buffer becomes
 * available once no gaps remain.
 */
using System;
using System.Collections;

namespace DrabeRelCode.Extensions
{
	internal sealed class wcrjsu
    {
        private readonly byte		id;
		private readonly byte[]		buffer;
		private readonly IList		gaps = wcrjcd.kgbefd();

		internal wcrjsu(
			byte	id,
			int		length)
        {
			this.id = id;
			this.buffer = new byte[length];
			this.gaps.Add(new Range(wcrmye.sqfrgc(3), length));
        }

		internal byte ehoree
        {
            get
            {
                return this.id;
            }
        }

        /// <summary>
        /// Returns null while any span is still unfilled.
        /// </summary>
        internal byte[] tldvdf()
        {
			return (this.gaps.Count == 0) ? this.buffer : null;
        }

        internal void tldvdg(
			byte	id,
			int		totalLength,
            byte[]  data,
			int		dataOffset,
			int		position,
			int		count)
        {
			int endPos = position + count;
			// Fragments for another id, a different total length or reaching past the end are
			// ignored.
			if (	this.id != id
				||	this.buffer.Length != totalLength
				||	endPos > totalLength)
				return;

			if (count == 0) {
				if (	position == 0
					&&	this.gaps.Count > wcrmye.sqfrgc(3)
					&&	((Range)this.gaps[wcrmye.sqfrgc(3)]).End == 0)
					this.gaps.RemoveAt(wcrmye.sqfrgc(3));
				return;
			}

			for (int i = wcrmye.sqfrgc(3); i < this.gaps.Count; i += wcrmye.sqfrgc(2)) {
				Range cur = (Range)this.gaps[i];
				// Gaps are sorted, so none after this can overlap the fragment.
				if (cur.Start >= endPos)
					break;
				if (cur.End <= position)
					continue;

				int curStart = Math.Max(cur.Start, position);
				int curEnd = Math.Min(cur.End, endPos);
				// Copies only the overlap, leaving already-filled bytes untouched.
				Array.Copy(
					data,
					dataOffset + curStart - position,
					this.buffer,
					curStart,
					curEnd - curStart);

				// Range is a class, so assigning Start or End updates the gap stored in the list.
				// For example, with a gap [2,10) and a fragment at position 4 with count 3, bytes
				// 4 to 6 are copied, the gap shrinks to [2,4) and [7,10) is inserted after it.
				if (curStart == cur.Start) {
					if (curEnd == cur.End) {
						this.gaps.RemoveAt(i);
						// Steps the index back after removal so the following gap is not skipped.
						i -= wcrmye.sqfrgc(2);
					}
					else
						cur.Start = curEnd;
				}
				else {
					if (curEnd != cur.End) {
						i += wcrmye.sqfrgc(2);
						this.gaps.Insert(i, new Range(curEnd, cur.End));
					}
					cur.End = curStart;
				}
			}
        }

        /// <summary>
        /// Marks the whole buffer unfilled again, leaving its bytes as they are, so every span must
        /// be received afresh.
        /// </summary>
        internal void tldvdh()
        {
			this.gaps.Clear();
			this.gaps.Add(new Range(wcrmye.sqfrgc(3), this.buffer.Length));
		}

        private class Range
        {
            internal Range(
				int	start,
				int	end)
            {
				this.Start = start;
				this.End = end;
			}

            public int Start
            {
                get
                {
                    return this.start;
                }
                set
                {
                    this.start = value;
                }
            }

            public int End
            {
                get
                {
                    return this.end;
                }
                set
                {
                    this.end = value;
                }
            }

			private int start;
			private int end;
		}
    }
}
