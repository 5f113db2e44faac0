/*
 * Describes a named file attached to a query, with its size and whether it owns the file. With
 * useTemp, the constructor copies the source into a new temp file, points filePath at the copy and
 * marks it removable. Remove then deletes only that copy.
 */
namespace IxtaVik
{
    using NLog;
    using System.IO;

    public class TzQueryAttachment
	{
		public readonly string name;
		public readonly string filePath;
		public long size;
		public bool removable;
		/// <summary>The name and the file under the names the server's restore reads them by.</summary>
		public string code => name;
		public string Path => filePath;

		public TzQueryAttachment(string name, string filePath, bool useTemp = false, long size = 0)
		{
			this.name = name;
			this.filePath = filePath;
			this.size = size;
			if (useTemp)
			{
				this.removable = true;
				string tempName = TzTypesSettings.GetTempFileName(false);
				using (FileStream sourceStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
				{
					long length = sourceStream.Length;
					// The whole source stays locked during the copy, and the finally unlocks it
					// even if the copy throws.
					sourceStream.Lock(0, length);
					try
					{
						int buffer = TzTypesSettings.BufferFileSize;
						byte[] chunk = new byte[buffer];
						long position = 0;
						using (FileStream destinationStream = new FileStream(tempName, FileMode.CreateNew, FileAccess.Write))
						{
							while (position < length)
							{
								long pos = length - position;
								// Each read takes at most the remaining bytes: length 10 with a
								// 4-byte buffer reads 4, then 4, then 2.
								int sent = sourceStream.Read(chunk, 0, (pos < buffer ? (int)pos : buffer));
								position += sent;
								destinationStream.Write(chunk, 0, sent);
							}
						}
						this.filePath = tempName;
					}
					finally
					{
						sourceStream.Unlock(0, length);
					}
				}
			}
		}

		public TzQueryAttachment Copy()
		{
			return new TzQueryAttachment(this.name, this.filePath) { removable = this.removable };
		}

		public void Remove()
		{
			if (this.removable)
				TzUtils.DeleteFile(this.filePath, false);
		}
	}
}
