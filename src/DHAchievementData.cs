/// <summary>
/// Holds no state; Initialize, Load and Save do no work and each returns true.
/// </summary>
public class DHAchievementData
{
    public DHAchievementData()
    {
    }

    public bool Initialize()
    {
        return true;
    }

    public bool Load()
    {
        return true;
    }

    public bool Save()
    {
        return true;
    }
}
