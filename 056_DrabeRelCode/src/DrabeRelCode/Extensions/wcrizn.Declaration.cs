namespace DrabeRelCode.Extensions
{
	internal sealed partial class wcrizn {
	}
}
