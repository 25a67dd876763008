/*
 * Serializable record holding an InUse flag and a MotifName, null until assigned.
 */
using System;
using System.Windows.Forms;

namespace MonYo
{
	[Serializable()]
	public class MotifData
	{
		public bool InUse = false;
		public string MotifName=null;

		public MotifData()
		{
		}

		public void AddMotifMember()
		{
		
		}

		public void DeleteMotifMember()
		{
		}
	
	}
}
