/// <summary>
/// Forwards a warning to AdDebug.LogWarning, which prints it after "Warning: ".
/// </summary>
public static class DebugEx
{
    public static void AdLogWarning(string message)
    {
        Ad.Extension.AdDebug.LogWarning(message);
    }
}
