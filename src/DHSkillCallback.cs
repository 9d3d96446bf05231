/*
 * Skill callback signatures: three pass a direction by ref, so the handler can alter the caller's
 * vector, and two pass a point or a target.
 */
using UnityEngine;

public delegate void CallbackSkillDirection(ref Vector3 Direction);
public delegate void CallbackSkillFanShapedDirection(ref Vector3 Direction);
public delegate void CallbackSkillQuadrangleDirection(ref Vector3 Direction);
public delegate void CallbackSkillArea(Vector3 Pos);
public delegate void CallbackSkillTarget(DHUnitEntity Entity);
