/*
 * Keeps an ordered set of attachments, indexed both by position and by unique name; the name map
 * stores each entry's list index. Add refuses a 256th entry, a repeated name, or a path with no
 * file. It then sets the entry's size from the file on disk, replacing any size given at
 * construction.
 */
namespace IxtaVik
{
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;

	public class TzQueryAttachments : IEnumerable<TzQueryAttachment>
	{
		private List<TzQueryAttachment> list;
		private Dictionary<string, int> hash;

		internal TzQueryAttachments()
		{
			this.list = new List<TzQueryAttachment>();
			this.hash = new Dictionary<string, int>();
		}

		/// <summary>
		/// Count is a byte, so Add caps the list at 255 entries.
		/// </summary>
		public byte Count => (byte)this.list.Count;

		public TzQueryAttachment this[int index]
		{
			get
			{
				// Out-of-range indexes give null. On an empty list Count - 1 is -1, so every index
				// gives null.
				if (index < 0 || index > Count - 1)
					return null;
				return this.list[index];
			}
		}

		public TzQueryAttachment this[string name]
		{
			get
			{
				int index = -1;
				if (Contains(name))
					index = this.hash[name];
				return this[index];
			}
		}

		public void Clear()
		{
			this.list.Clear();
			this.hash.Clear();
		}

		public void Add(TzQueryAttachment attachment)
		{
			if (this.list.Count >= 255 || hash.ContainsKey(attachment.name) || !File.Exists(attachment.filePath))
				throw new Exception("Add QueryAttachment Exception");
			int index = this.list.Count;
			this.list.Add(attachment);
			this.hash.Add(attachment.name, index);
			FileInfo fileInfo = new FileInfo(attachment.filePath);
			attachment.size = fileInfo.Length;
		}

		public bool Contains(string name)
		{
			return this.hash.ContainsKey(name);
		}

		public IEnumerator<TzQueryAttachment> GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
