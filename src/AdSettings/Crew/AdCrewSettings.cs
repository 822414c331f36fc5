namespace AdSettings.Crew
{
    /// <summary>
    /// Settings of the crew page
    /// </summary>
    public class AdCrewSettings
    {
    }
}
