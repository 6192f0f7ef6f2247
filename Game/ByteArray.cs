/*
 * Collects written bytes in an in-memory stream and returns them all as one array.
 */
using UnityEngine;
using System.IO;



class ByteArray
{
	MemoryStream stream = null;
	BinaryWriter writer = null;
	
	public ByteArray() {
		stream = new MemoryStream();
		writer = new BinaryWriter(stream);
	}
	
	public void writeByte(byte value) {
		writer.Write(value);
	}
	
	public byte[] GetAllBytes()
	{
		byte[] arry = new byte[stream.Length];
		// Rewinds so Read copies from the first byte.
		stream.Position = 0 ;
		stream.Read(arry, 0, arry.Length);
		return arry;
	}	
}
