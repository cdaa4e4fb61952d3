/*
 * Reads the file named by the first argument, runs both RLE methods on its bytes, and prints each
 * result as hyphen-separated hex.
 */
using System;
using System.IO;
using mSXdevtools.MSXLibrary;

class Program
{
	static void Main(string[] args)
	{
		// Without an argument, args[0] throws IndexOutOfRangeException.
		byte[] data = File.ReadAllBytes(args[0]);
		RLE rle = new RLE();
		Console.WriteLine("RLE: " + BitConverter.ToString(rle.GetRLE(data)));
		Console.WriteLine("RLE WB: " + BitConverter.ToString(rle.GetRLE_WB(data)));
	}
}
