using System;

public class BufferTool
{
	public static void CopyMemory(byte[] dst, int dstOffset, byte[] src, int srcOffset, int len)
	{
		Array.Copy(src, srcOffset, dst, dstOffset, len);
	}
}
