public static class ServerExamination
{
    /// <summary>
    /// The server address, "" until the start sets it
    /// </summary>
    public static string BaseURL = string.Empty;
}
