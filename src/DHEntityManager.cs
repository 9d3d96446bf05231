using System.Collections.Generic;

/// <summary>
/// The units of a match by instance id. Ids are handed out from 1 in the order the units join, the same on every
/// client of a match, so that the players' commands name the same units.
/// </summary>
public class DHEntityManager
{
	/// <summary>
	/// The entity manager of the running match (its world makes it).
	/// </summary>
	public static DHEntityManager Singleton { get; private set; }

	readonly SortedDictionary<int, DHUnitEntity> contEntity = new SortedDictionary<int, DHUnitEntity>();
	int nextInstanceID = 1;

	public DHEntityManager()
	{
		// Each new manager replaces the Singleton.
		Singleton = this;
	}

	public int AddEntity(DHUnitEntity Unit)
	{
		// Ids only grow and are never reused, so Add cannot meet a duplicate key.
		int id = nextInstanceID++;
		contEntity.Add(id, Unit);
		return id;
	}

	/// <summary>
	/// The unit of an id as T, or null when there is none (or it is gone).
	/// </summary>
	public T GetEntityByID<T>(int ID) where T : class
	{
		DHUnitEntity unit;
		// A missing id or a null unit gives null; so does a unit that is not a T.
		if (false == contEntity.TryGetValue(ID, out unit) || null == unit)
			return null;
		return unit as T;
	}

	/// <summary>
	/// The live units, by id.
	/// </summary>
	public List<DHUnitEntity> GetAllEntities()
	{
		List<DHUnitEntity> list = new List<DHUnitEntity>();
		// The SortedDictionary yields units in id order, which is the order they joined.
		foreach (DHUnitEntity unit in contEntity.Values)
		{
			if (null != unit)
				list.Add(unit);
		}
		return list;
	}
}
