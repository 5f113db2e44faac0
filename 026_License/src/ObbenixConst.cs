/// <summary>
/// Holds one public string constant that any code in the program can reference.
/// </summary>
public static class ObbenixConst
{
    public const string EventSource = "Obbenix";
}
