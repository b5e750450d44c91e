/*
 * Integer overloads map each nonzero decimal digit d of the magnitude to 10-d, keep zeros and
 * sign, then subtract a fixed offset; double overloads return input unchanged.
 */
using System;

namespace CutControl
{
	partial class FileReader
	{
		#region 字符不等长转换
		private static int fanjiamix(int x)
		{ //翻加密极耳X
			int aa = 0, bb = x, cc = 0, dd = 0;
			// Counts decimal digits; 123 gives 3, while 0 gives none and is forced to 1 below.
			while (bb != 0)
			{
				aa++;
				bb = bb / 10;
			}
			if (x == 0) aa = 1; cc = 0; dd = Math.Abs(x);
			for (int i = 0; i < aa; i++)
			{
				// Example: 123 becomes 987, minus 1265 gives -278.
				int aaa = dd % ((int)Math.Pow(10, i + 1)) / ((int)Math.Pow(10, i));
				if (aaa != 0)
				{
					cc = cc + (10 - aaa) * (int)Math.Pow(10, i);
				}
			}
			if (x < 0) cc = -cc;

			cc = cc - 1265;
			return cc;
		}

		private static int fanjiamiy(int x)
		{ //翻加密极耳Y
			int aa = 0, bb = x, cc = 0, dd = 0;
			while (bb != 0)
			{
				aa++;
				bb = bb / 10;
			}
			if (x == 0) aa = 1; cc = 0; dd = Math.Abs(x);
			for (int i = 0; i < aa; i++)
			{
				int aaa = dd % ((int)Math.Pow(10, i + 1)) / ((int)Math.Pow(10, i));
				if (aaa != 0)
				{
					cc = cc + (10 - aaa) * (int)Math.Pow(10, i);
				}
			}
			if (x < 0) cc = -cc;
			// Same digit mapping as the X version, with offset 2131.
			cc = cc - 2131;
			return cc;
		}

		private static double fanjiamix(double x)
		{
			//翻加密极耳X
			return x;
		}

		private static double fanjiamiy(double y)
		{
			//翻加密极耳Y
			return y;
		}
		#endregion
	}
}
