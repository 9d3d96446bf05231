/*
 * Builds a per-type map of actions from the action info table for the entity's form code, keeps
 * one current action and advances it every frame. Initialize must run before ChangeAction, which
 * stops the previous action, reinitializes the new one and plays it.
 */
using System.Collections.Generic;
using UnityEngine;
using BattleFieldCommon;
using System;

/// <summary>
/// 엔티티의 애니메이션 룰과 애니메이션을 관리합니다.
/// </summary>
public class DHComponent_Action : DHComponentBase
{
    #region Action Infomatino

    /// <summary>
    /// Null until ChangeAction finds a mapped type; Play, Pause and Stop call into it directly, so
    /// they need a prior successful ChangeAction.
    /// </summary>
    public DHAction currAction;
    public DHAction prevAction;

    //기본 연결 맵
    public Dictionary<DHAction.Type, DHAction> contAction = new Dictionary<DHAction.Type, DHAction>();

    #endregion Action Information

    protected override void Awake()
    {
        base.Awake();
    }
    protected override void SetType()
    {
        this.type = 4;
    }
    public override bool Initialize()
    {
        //정보 테이블에 정보 요청
        LoadActionInformation(unitEntity.formCode);

        foreach (KeyValuePair<DHAction.Type, DHAction> iter in contAction)
        {
            DHAction act = iter.Value;
            if (act == null)
                continue;
            act.Initialize();
        }
        return true;
    }

    public void Update()
    {
        if (currAction != null)
            currAction.Process();
    }

    public void LoadActionInformation(DHGameDataDefine.EntityForm FormCode)
    {   //정보 받아서 Action Record 만들기
        DHResInfoTable_Action info_table = DHResourceInfoManager.Singleton.infoTable_Action;
        DHResInfo_Action info_Action = null;
        // A form code missing from the table leaves the map empty, so every later ChangeAction
        // returns early.
        info_table.contResourceInfo.TryGetValue(FormCode, out info_Action);
        if (info_Action == null)
            return;

        foreach (DHResInfo_Action.Action iter in info_Action.contActionList)
        {
            // Dictionary.Add throws on a repeated type, so each type may appear once in the list.
            contAction.Add(iter.type, new DHAction(unitEntity, iter));
        }
    }

    #region Action Controller
    public void Play()
    {
        currAction.Play();
    }
    public void Pause()
    {
        currAction.Pause();
    }
    public void Stop()
    {
        currAction.Stop();
    }
    public void SetSpeed(float Speed)
    {
        if (currAction == null)
            return;
        currAction.Magnitude = Speed;
    }
    #endregion Action Controller

    public void ChangeAction(DHAction.Type Type)
    {
        DHAction buf = null;
        contAction.TryGetValue(Type, out buf);
        if (buf == null)
            return;

        // Requesting the action already playing is ignored; a paused or stopped current action is
        // stopped, reinitialized and replayed.
        if (currAction != null
            && currAction.ID == buf.ID
            && currAction.CurrentStatus == DHAction.Status.Play)
            return;
        prevAction = currAction;

        if (prevAction != null)
            prevAction.Stop();

        currAction = buf;
        currAction.Initialize();
        Play();

    }

}
