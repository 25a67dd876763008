/*
 * Serializable record of an InUse flag plus byte fields A, R, G, B.
 */
using System;

namespace MonYo
{
	[Serializable()]
	public class ColorData
	{
		public bool InUse = false;
		public byte A, R, G, B;

		public ColorData()
		{
		}
	}
}
