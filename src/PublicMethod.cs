public static class PublicMethod
{
    /// <summary>
    /// The parts joined in order
    /// </summary>
    public static string StringBuild(params string[] parts)
    {
        return string.Concat(parts);
    }
}
