using UnityEngine;

/// <summary>
/// Base of the components of a unit (DHComponent_*): each knows its unit and its kind, is initialized once by the
/// unit after all of them exist, and plays each lockstep step of its unit.
/// </summary>
public abstract class DHComponentBase : MonoBehaviour
{
	/// <summary>
	/// The component's kind (DHGameDataDefine.ComponentType).
	/// </summary>
	public int type = -1;

	protected DHUnitEntity unitEntity;

	protected virtual void Awake()
	{
		unitEntity = GetComponent<DHUnitEntity>();
		SetType();
	}

	protected virtual void SetType()
	{
	}

	public virtual bool Initialize()
	{
		return true;
	}

	/// <summary>
	/// One lockstep step of FixedTime seconds.
	/// </summary>
	public virtual void UpdateStep(float FixedTime)
	{
	}
}
