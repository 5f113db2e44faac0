namespace IxtaVik
{
    partial class TzFormMessage
    {
    }
}
