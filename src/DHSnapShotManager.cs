using UnityEngine;
using System;

public class DHSnapShotManager :
	MonoBehaviour
{
	#region Protocols For DataTypes
	// 데이터가 해독될 때 그 시점의 객체의 타입정보를 참조해서
	// 원본 상태로 재구
	enum DataType
	{
		TotalByteSize = 0, // Whole size of data in snapshot
		EntityManager,	   // Entity base information
		EventManager,	   // Event list information
		Scene_GamePlay,	   // Game scene(infomation) is recorded, so that the ending logic should be contained
	}
	#endregion

	#region Snapshot related methods
	/// <summary>
	/// Writes a 4-byte size header, then overwrites it at index 0 with that size, 4; the other 2044
	/// bytes stay zero.
	/// </summary>
	public byte[] CreateSnapShot()
	{
		byte[] SnapShot = new byte[2048];

		// Recording total data size
		uint TOTAL_DATA_SIZE = 0;
		TOTAL_DATA_SIZE = InsertData(SnapShot, BitConverter.GetBytes(TOTAL_DATA_SIZE), TOTAL_DATA_SIZE);
		
		// Complete creating snap shot: the total size goes into its header
		InsertData(SnapShot, BitConverter.GetBytes(TOTAL_DATA_SIZE), 0);
		return SnapShot;
	}

	// 순서대로 데이터가 저장되어 있다고 가정
	public void ReconstructGameWorld(byte[] RawData)
	{

	}

	// SnapShot Creator methods //
	private uint InsertData(byte[] Destination, byte[] Source, uint CurIndex)
	{
		// NOTICE: 현재는 단순하게 원본 배열을 그대로 복사하는 형태로 인코딩을 수행하므로 
		//		   시간 복잡도는 Souce.Length이다. 네트워크 대역폭 효율을 높이기 위해서는
		//		   가변 비트 열을 가지는 알고리즘을 이용해서 인코딩을 수행해야 하므로
		//		   시간 복잡도가 증가한다.
		for(int i = 0; i < Source.Length; ++i)
			Destination[CurIndex + (uint)i] = Source[i];

		// Returns the index just past the copied bytes, where the next insert starts; writes
		// beyond Destination throw from the array indexer.
		return CurIndex + (uint)Source.Length;
	}
	#endregion
}
