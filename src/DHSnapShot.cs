/*
 * Fixed-size byte buffer for serializing values with one cursor for writing and another for
 * reading. Each write appends at totalUsedCount using BitConverter in the platform byte order, and
 * strings are stored as an Int32 length followed by UTF-8 bytes. Reads advance readingIndex and
 * must request the same types in the same order as the writes, starting after InitReading. A write
 * that would pass the capacity throws before any byte is copied.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO.Compression;
using System.Text;

public class DHSnapShot
{
    public const int DEFAULT_BYTES_SIZE = 20480;
    public const int DEFAULT_TRANSFER_BYTES_SIZE = 800;

    public const int NETWORK_HASHKEY_MAKER_USER = 3000;
    public const int NETWORK_HASHKEY_SNAPSHOT_STATE = 4000;
    public const int NETWORK_HASHKEY_SNAPSHOT_PARTIAL_BYTES = 5000;
    public const int NETWORK_HASHKEY_SNAPSHOT_BYTES_SIZE = 6000;
    public const int NETWORK_HASHKEY_NOTICE_MESSAGE = 7000;

	public byte[] bytes;

	/// <summary>
	/// Count of bytes written so far, which is also the position of the next write.
	/// </summary>
	int totalUsedCount;
	int readingIndex;
	/// <summary>
	/// Start offset of the most recent read made through GetIndexAndRead.
	/// </summary>
	int beforeIndex;
	
	public DHSnapShot(int Size)
	{
		bytes = new byte[Size];
		this.Reset();
	}
	
	/// <summary>
	/// Zeroes every byte and rewinds both cursors, so the buffer can be filled again from offset 0.
	/// </summary>
	public void Reset()
	{
		for(int i = 0; i < bytes.Length; i++)
			bytes[i] = (byte)0;
		
		this.totalUsedCount = 0;
		this.readingIndex = 0;
		this.beforeIndex = 0;
	}

	public void InitReading()
	{
		this.readingIndex = 0;
	}

	#region Data Reader
    public int ReadInt()
    {
        return BitConverter.ToInt32(bytes, this.GetIndexAndRead(4));
    }

    public uint ReadUInt()
    {
        return BitConverter.ToUInt32(bytes, this.GetIndexAndRead(4));
    }

    public long ReadLong()
    {
        return BitConverter.ToInt64(bytes, this.GetIndexAndRead(8));
    }

    /// <summary>
    /// Reads the byte directly, so unlike the other readers it does not update beforeIndex.
    /// </summary>
    public sbyte ReadSByte()
    {
        sbyte returnValue = (sbyte)bytes[readingIndex];
        ++readingIndex;

        return returnValue;
    }

    public bool ReadBoolean()
    {
        return BitConverter.ToBoolean(bytes, this.GetIndexAndRead(1));
    }

    public float ReadSingle()
    {
        return BitConverter.ToSingle(bytes, this.GetIndexAndRead(4));
    }

	public string ReadString()
	{
        // For example, "hi" is stored as the length 2 in four bytes followed by two UTF-8 bytes,
        // which is six bytes in all.
        int Length = BitConverter.ToInt32(bytes, this.GetIndexAndRead(4));
        // Zero-length string data
        if(0 == Length)
			return string.Empty;

        // Rejects a negative length or a length that would run past the end of the buffer.
        if (Length < 0 || Length > bytes.Length - this.readingIndex)
            throw new ArgumentOutOfRangeException("Length");

        byte[] stringData = new byte[Length];
        Array.Copy(bytes, this.GetIndexAndRead(Length), stringData, 0, Length);

        return Encoding.UTF8.GetString(stringData);
    }

	public Vector3 ReadVecThree()
	{
        Vector3 VecThree = Vector3.zero;
        VecThree.x = this.ReadSingle();
        VecThree.y = this.ReadSingle();
        VecThree.z = this.ReadSingle();
        return VecThree;
	}

	public Vector2 ReadVecTwo()
	{
        Vector2 VecTwo = Vector2.zero;
        VecTwo.x = this.ReadSingle();
        VecTwo.y = this.ReadSingle();
        return VecTwo;
	}

	public DHPointInt2 ReadPointTwo()
	{
		DHPointInt2 ptTwo = DHPointInt2.ZERO;

        ptTwo.x = this.ReadInt();
        ptTwo.y = this.ReadInt();

        return ptTwo;
	}
	#endregion

	#region Data Recoder
    public void Record(uint Value)
    {
        this.Record(BitConverter.GetBytes(Value));
    }

    public void Record(sbyte Value)
    {
        this.Record(new byte[1] { (byte)Value });
    }

	public void Record(int Value)
	{
        this.Record(BitConverter.GetBytes(Value));
    }

    public void Record(long Value)
    {
        this.Record(BitConverter.GetBytes(Value));
    }

    public void Record(bool Value)
    {
        this.Record(BitConverter.GetBytes(Value));
    }

	public void Record(float Value)
	{
        this.Record(BitConverter.GetBytes(Value));
    }

	public void Record(string Value)
	{
		// Null and empty strings are both stored as length 0, so both read back as an empty
		// string.
		if (string.IsNullOrEmpty(Value))
		{
			this.Record(0);
			return;
		}

        byte[] utfData = Encoding.UTF8.GetBytes(Value);
        this.Record(utfData.Length);
        this.Record(utfData);        
	}

	public void Record(Vector2 Value)
	{
        this.Record(Value.x);
        this.Record(Value.y);
    }

	public void Record(Vector3 Value)
	{
		this.Record(Value.x);
		this.Record(Value.y);
		this.Record(Value.z);
    }

	public void Record(DHPointInt2 Value)
	{
		this.Record(Value.x);
		this.Record(Value.y);
	}
	#endregion

	/// <summary>
	/// Skips the given number of bytes and returns the new read position.
	/// </summary>
	public int ReadIt(int AmountOfRead) { readingIndex += AmountOfRead; return readingIndex; }

	#region [# Properties #]
	public byte[] Bytes
	{
		get { return bytes; }
	}

	public int TotalUsedCount
	{
		get { return totalUsedCount; }
		set { totalUsedCount = value; }
	}

	public int Capacity
	{ 
		get { if(null == bytes) { return -1; } return bytes.Length; } 
	}

	public int NextEmptyIndex
	{
        // Returns -1 once the buffer is full; with capacity 800 and 800 bytes used, nothing more
        // fits.
        get { int nLimitVal = this.Capacity; if (-1 == nLimitVal || this.totalUsedCount >= nLimitVal) { return -1; } return totalUsedCount; }
	}
	
	public int LastIndex
	{
        // Returns -1 both when nothing has been written (0 - 1) and when there is no buffer.
        get { int nLimitVal = this.Capacity; if (-1 == nLimitVal || this.totalUsedCount > nLimitVal) { return -1; } return totalUsedCount - 1; }
	}

	public int GetReadingIndex
	{
		get { return this.readingIndex; }
	}
	#endregion

	#region [# Methods #]        
    // With direct size parameter
    private void Record(byte[] Data)
    {
        // Checks the whole length first, so a failing write leaves the buffer and count unchanged;
        // for example, with 20478 of 20480 bytes used, a four-byte int throws.
        if ((this.totalUsedCount + Data.Length) > bytes.Length)
            throw new ArgumentOutOfRangeException("Data");

        foreach (byte value in Data)
            this.bytes[(this.totalUsedCount++)] = value;
    }
    
    private void Record(byte[] Data, int Size)
    {
        if ((this.totalUsedCount + Size) > bytes.Length)
            throw new ArgumentOutOfRangeException("Size");
        
        // Copies only the first Size bytes of Data.
        for (int i = 0; i < Size; ++i)
            this.bytes[(this.totalUsedCount++)] = Data[i];        
    }

    private void Record(List<byte> Data) 
	{ 
		// Too much amount of data that can not be recorded
		if((this.totalUsedCount + Data.Count) > this.bytes.Length) 
			throw new ArgumentOutOfRangeException("Data");
		
		foreach(byte value in Data)
			this.bytes[(this.totalUsedCount++)] = value;
	}

    // Internal functions
    // Read pointer can change, when read functions are called
    private int GetIndexAndRead(int DataSize)
    {
        this.beforeIndex = this.readingIndex;
        this.readingIndex += DataSize;
        return beforeIndex;
    }
    #endregion
}
