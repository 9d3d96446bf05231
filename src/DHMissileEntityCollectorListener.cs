/// <summary>
/// Listener that decides which units a collector accepts and is told when the collector changes.
/// </summary>
public interface DHMissileEntityCollectorListener
{
    bool CheckCollectableCondition(DHUnitEntity Target);
    void UnitCollectorHasChanged(DHMissileEntityCollector Collector);
}
