/*
 * Tracks which unit instance IDs sit on one map tile, in one set per force, filled by AddUnit and
 * RemoveUnit.
 */
using System.Collections.Generic;

// 地图碎片中用于存储单位信息的结构
public class DHTileUnitInfo
{
    private Dictionary<DHGameDataDefine.Force, HashSet<int>> hashSetOfUnitData = new Dictionary<DHGameDataDefine.Force, HashSet<int>>();

    public DHTileUnitInfo()
    {
        int forceMaxIndex = (int)DHGameDataDefine.Force.Max;
        // Builds one set per force value from 0 up to, not including, Max.
        for (int forceIndex = 0; forceIndex < forceMaxIndex; forceIndex++)
        {
            hashSetOfUnitData.Add((DHGameDataDefine.Force)forceIndex, new HashSet<int>());
        }
    }
    
    public void AddUnit(DHGameDataDefine.Force ForceCode, int UnitInstanceID)
    {
        // Duplicate IDs are ignored by the set.
        hashSetOfUnitData[ForceCode].Add(UnitInstanceID);
    }

    public void RemoveUnit(DHGameDataDefine.Force ForceCode, int UnitInstanceID)
    {
        hashSetOfUnitData[ForceCode].Remove(UnitInstanceID);
    }

    // 获得某个指定派系的部队列表
    public HashSet<int> GetListOfForceUnit(DHGameDataDefine.Force ForceCode)
    {
        if (ForceCode == DHGameDataDefine.Force.Max || ForceCode == DHGameDataDefine.Force.Invalid)
        {
            return null;
        }

        // Returns the live set, not a copy, so changes by the caller alter this tile.
        return hashSetOfUnitData[ForceCode];
    }   
}
