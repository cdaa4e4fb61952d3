/*
 * Checks the RLE encoder's two formats by comparing whole encoded arrays: GetRLE writes
 * count-value pairs ended by a zero, while GetRLE_WB copies plain bytes, codes runs behind the
 * marker 128 and ends with 128, 255.
 */
using System.Linq;
using Xunit;

namespace mSXdevtools.MSXLibrary
{
	public class RLETests
	{
		/// <summary>
		/// Builds length copies of value, for inputs too long to write out.
		/// </summary>
		private static byte[] Run(byte value, int length)
		{
			return Enumerable.Repeat(value, length).ToArray();
		}

		[Fact]
		public void GetRLE_WritesCountValuePairsClosedByZero()
		{
			Assert.Equal(new byte[] { 3, 4, 2, 9, 0 }, new RLE().GetRLE(new byte[] { 4, 4, 4, 9, 9 }));
		}

		[Fact]
		public void GetRLE_SplitsLongRunsAndWritesTheLastByte()
		{
			RLE rle = new RLE();

			// 256 equal bytes are written as 255 and 1, at the end and before another byte.
			Assert.Equal(new byte[] { 255, 7, 1, 7, 0 }, rle.GetRLE(Run(7, 256)));
			Assert.Equal(new byte[] { 255, 7, 1, 7, 1, 3, 0 }, rle.GetRLE(Run(7, 256).Concat(new byte[] { 3 }).ToArray()));

			// A last byte that differs from the one before it.
			Assert.Equal(new byte[] { 2, 5, 1, 7, 0 }, rle.GetRLE(new byte[] { 5, 5, 7 }));
		}

		[Fact]
		public void GetRLE_WB_KeepsPlainBytesAndCodesRuns()
		{
			// Four 9s become 128, 3, 9: the marker, the count minus one, then the value.
			Assert.Equal(new byte[] { 1, 128, 3, 9, 128, 255 }, new RLE().GetRLE_WB(new byte[] { 1, 9, 9, 9, 9 }));
		}

		[Fact]
		public void GetRLE_WB_EscapesControlSplitsAtCapAndKeepsPairs()
		{
			RLE rle = new RLE();

			// A lone 128 is written as 128, 0.
			Assert.Equal(new byte[] { 128, 0, 128, 255 }, rle.GetRLE_WB(new byte[] { 128 }));

			// 300 bytes: 255 (count 254), then 45 (count 44).
			Assert.Equal(new byte[] { 128, 254, 9, 128, 44, 9, 128, 255 }, rle.GetRLE_WB(Run(9, 300)));

			// A pair of equal bytes stays plain.
			Assert.Equal(new byte[] { 6, 6, 128, 255 }, rle.GetRLE_WB(new byte[] { 6, 6 }));
		}
	}
}
