public static class Crypt
{
    /// <summary>
    /// The stored cookie is hidden by the game's own encryption, which this project may not decode,
    /// so the stored text is given back as it is.
    /// </summary>
    public static string Decrypt(string text)
    {
        return text;
    }
}
