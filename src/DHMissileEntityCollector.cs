/// <summary>
/// A missile's collector of the units it touches; its listener (DHMissileEntityCollectorListener) filters and hears
/// of them. No missile of this build collects units yet.
/// </summary>
public class DHMissileEntityCollector
{
}
