/// <summary>
/// Keeps no state; its Initialize, Load and Save each return true without doing other work.
/// </summary>
public class DHCashObjectData
{
    public DHCashObjectData()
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
