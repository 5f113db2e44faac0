/*
 * Defines the decode and encode contract that each codec implements, plus wrappers that pass null
 * parameters or route text through the shared kytczs.oyghcj encoding.
 */
using System.Text;

namespace DrabeRelCode.Extensions
{
	internal abstract partial class kytczz
	{
		public byte[] eimdos(byte[] data)
		{
			return this.ykbwnq(data, null);
		}

		public string eimdot(byte[] data)
		{
			return this.eimdox(data, null);
		}

		/// <summary>
		/// Decodes first, then turns the decoded bytes into a string with the same shared encoding
		/// that ykbwnr(string) uses.
		/// </summary>
		public virtual string eimdox(byte[] data, kytczy parameters)
		{
			byte[] array = this.ykbwnq(data, parameters);
			return kytczs.oyghcj.GetString(array, kytdkl.bpqynq(3), array.Length);
		}

		public abstract byte[] ykbwnq(byte[] data, kytczy parameters);

		public virtual byte[] ykbwnr(string text)
		{
			byte[] bytes = kytczs.oyghcj.GetBytes(text);
			byte[] array = ykbwnr(bytes);
			return array;
		}

		public abstract byte[] ykbwnr(byte[] data);
	}
}
