/// <summary>
/// Small helpers used across the game.
/// </summary>
public static class DHUtility
{
	public const float EPSILON = 0.0001f;

	/// <summary>
	/// The scale of a widget at its own size.
	/// </summary>
	public static readonly UnityEngine.Vector3 SCALE_NORMAL = UnityEngine.Vector3.one;

	/// <summary>
	/// A position that is none (a value not yet read), as the turn data marks a missing vector.
	/// </summary>
	public static readonly UnityEngine.Vector3 INVALID_VECTOR3 = new UnityEngine.Vector3(-1f, -1f, -1f);

	public static bool EqualEpsilon(float A, float B)
	{
		return System.Math.Abs(A - B) < EPSILON;
	}

	/// <summary>
	/// The MD5 of a text (UTF-8) as lower-case hex, as the web server keeps passwords; empty for an empty text, as the
	/// login's checks of an empty password read it.
	/// </summary>
	public static string GetMD5String(string Text)
	{
		if (string.IsNullOrEmpty(Text))
			return string.Empty;
		byte[] hash = System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(Text));
		return System.Convert.ToHexString(hash).ToLowerInvariant();
	}

	/// <summary>
	/// A number with thousands separators ("12,000"), as the shop shows prices.
	/// </summary>
	public static string BuildDemicalString(decimal Value)
	{
		return Value.ToString("#,##0");
	}

	/// <summary>
	/// The value kept within [Min, Max].
	/// </summary>
	public static int GetLimitedNumber(int Min, int Max, int Value)
	{
		return Value < Min ? Min : (Value > Max ? Max : Value);
	}

	public static float GetLimitedNumber(float Min, float Max, float Value)
	{
		return Value < Min ? Min : (Value > Max ? Max : Value);
	}

	/// <summary>
	/// The bone of a unit that a socket of its form names (SocketBone table), searched in the whole unit; the unit's
	/// own transform when the form has no such socket or the model has no such bone.
	/// </summary>
	public static UnityEngine.Transform GetSocketBone(DHUnitEntity Unit, DHGameDataDefine.SocketBoneType Type)
	{
		DHResInfo_SocketBone info;
		string boneName;
		if (false == DHResourceInfoManager.Singleton.infoTable_SocketBone.contResourceInfo.TryGetValue(Unit.formCode, out info) ||
			false == info.contSocketBone.TryGetValue(Type, out boneName))
			return Unit.transform;

		UnityEngine.Transform bone = FindInChildren(Unit.transform, boneName);
		return null == bone ? Unit.transform : bone;
	}

	static UnityEngine.Transform FindInChildren(UnityEngine.Transform Parent, string Name)
	{
		for (int i = 0; i < Parent.childCount; ++i)
		{
			UnityEngine.Transform child = Parent.GetChild(i);
			if (child.name == Name)
				return child;

			UnityEngine.Transform found = FindInChildren(child, Name);
			if (null != found)
				return found;
		}
		return null;
	}
}
