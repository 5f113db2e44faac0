/*
 * Holds an owner reference and four arrays (three int, one byte), each allocated when an instance
 * is created, with lengths taken from wbbqdx.ivdtqr calls.
 */
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Web.UI.WebControls;
using System.Runtime.CompilerServices;
using System.Drawing.Text;
namespace DrabeRelCode.Extensions
{
internal sealed class TableSet
{
	public wbblqh Owner;

	public int[] FirstTable = new int[wbbqdx.ivdtqr(798)];

	public int[] SecondTable = new int[wbbqdx.ivdtqr(1389)];

	public int[] ThirdTable = new int[wbbqdx.ivdtqr(17)];

	public byte[] ByteTable = new byte[wbbqdx.ivdtqr(17)];
}
}
