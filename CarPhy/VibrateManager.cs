/*
 * Shared switch that passes vibration requests to the device only while UseVibrate is true, which
 * is its default.
 */
using UnityEngine;

namespace CarPhy
{
	public class VibrateManager
	{
		private static VibrateManager mInstance = null;
		public static VibrateManager Instance()
		{
			if( null == mInstance )
				mInstance = new VibrateManager();
			
			return mInstance; 	
		}

		private bool mUseVibrate = true;
		public bool UseVibrate
		{
			get{ return mUseVibrate;}
			set{ mUseVibrate = value;}
		}

		public void Vibrate()
		{
			if( UseVibrate )
				iPhoneUtils.Vibrate();
		}
	}
}
