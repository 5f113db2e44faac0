namespace DrabeRelCode.Extensions
{
    internal sealed partial class kysyov : kysyoj
    {
    }
}
