/*
 * Gives a unit a floating health bar: on Start it creates a bar from the prefab, puts it under the
 * gameplay scene's world-UI container and has it follow the unit's top socket bone on screen. Each
 * setup step returns quietly if a needed piece is missing, and SetVisible and SetValue forward to
 * the bar only once it exists.
 */
using UnityEngine;

public class DHMasterSoul_HealthBar : MonoBehaviour
{
    public Vector3 relBarPosition = new Vector3(0.0f, 1.5f, 0.0f);
    public GameObject statusBarPrefab;
    public Vector2 lengthScale = new Vector2(1.0f, 1.0f);
    [HideInInspector]
    public DHUICrystalHealthBar statusBarObject;
    private DHUnitEntity unitEntity;
    /// <summary>
    /// Holds the ID returned by the screen sync registration, and stays -1 until SyncToTopSocket
    /// runs.
    /// </summary>
    private int syncID = -1;

    private void Start()
    {
        if (unitEntity == null)
        {
            unitEntity = GetComponent<DHUnitEntity>();
            if (unitEntity == null)
                return;
            if (statusBarPrefab == null)
                return;
            // The bar is created before the scene checks, so if one of them fails it still exists
            // and receives SetVisible and SetValue, but it is neither parented nor synced.
            GameObject barObject = Instantiate(statusBarPrefab) as GameObject;
            statusBarObject = barObject.GetComponent<DHUICrystalHealthBar>();
            if (null == DHScene_GamePlay.Singleton)
                return;
            DHUIEvent_GamePlay uiEvent = DHScene_GamePlay.Singleton.uiEvent;
            if (uiEvent == null)
                return;
            if (null == uiEvent.worldUIObjectsContainer)
                return;
            statusBarObject.transform.parent = uiEvent.worldUIObjectsContainer;
            SyncToTopSocket();
        }
    }

    public void SetVisible(bool Value)
    {
        if (statusBarObject != null)
            statusBarObject.SetVisible(Value);
    }

    public void SetValue(int Value)
    {
        if (statusBarObject != null)
            statusBarObject.SetValue(Value);
    }

    private void SyncToTopSocket()
    {
        Transform socketBone = DHUtility.GetSocketBone(unitEntity, DHGameDataDefine.SocketBoneType.Top);
        // The bar's transform is tied to the top socket bone, with lengthScale passed along to the
        // sync.
        syncID = DHWorldToScreenSync.singleton.Sync(socketBone, statusBarObject.transform, lengthScale);
    }
}
