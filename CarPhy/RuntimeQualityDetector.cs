/*
 * Picks a rendering profile for the running device and returns it as a RuntimeQuality record.
 * Callers use the shared Instance and then DetectQuality. DetectQuality routes by
 * Application.platform: Android and the Windows editor are graded by CPU core count, and every
 * other platform gets the high profile. Each call builds a new record, and nothing is cached
 * between calls.
 */
using UnityEngine;
namespace CarPhy
{
	/// <summary>
	/// Game quality.
	/// 定义最终的渲染质量
	/// </summary>
	public enum EGAME_QUALITY
	{
		Low,
		Mid,
		High,
	};

	/// <summary>
	/// Cube map update type.
	/// 定义实时渲染的 renderTexture 刷新方式
	/// </summary>
	public enum EUPDATE_CUBE_MAP_TYPE
	{
		None,
		PerFrameOneFace,
		PerFrame,
	};

	/// <summary>
	/// 定义一个结构 用于反射界面上有多少 渲染特性
	/// </summary>
	public class RuntimeQuality
	{
		public EGAME_QUALITY mCurrentQuality; // 渲染质量
		public QualityLevel mTargetLevel; // 场景渲染质量

		public bool mIsMirror; // 是否开启镜面
		public bool mIsUseRenderTexture; // 是否开启实时渲染

		public int mRenderTextureSize; // 实时渲染的尺寸

		public EUPDATE_CUBE_MAP_TYPE mPerFrameUpdateCubemapOneFace; //目前还未启用，

	};

	//由于client提供的参考是手机，那这个类也只考虑手机环境
	public class RuntimeQualityDetector
	{
		//单例对象
		private static RuntimeQualityDetector mInstance = null;
		/// <summary>
		/// Creates the shared instance on the first call, and later calls return that same object.
		/// </summary>
		public static RuntimeQualityDetector Instance()
		{
			if( null == mInstance )
				mInstance = new RuntimeQualityDetector();
			
			return mInstance; 	
		}

		//检查当前手机的质量
		public RuntimeQuality DetectQuality()
		{
			return Interal_DetectQuality();
		}

		//自动检查手机的基本参数
		private RuntimeQuality Interal_DetectQuality()
		{
			RuntimeQuality rq = null;
			DetectQualityByPlatforom( out rq );

			return rq;
		}

		//检查当前手机的情况，判断当前是什么渲染模式
		//暂时凭借是在固定机器上跑 所以只考虑 android的渲染
		private void DetectQualityByPlatforom( out RuntimeQuality rq )
		{
			switch ( Application.platform )
			{
			// The Windows editor shares the Android branch, so runs in the editor follow the phone
			// rules.
			case RuntimePlatform.WindowsEditor:
			case RuntimePlatform.Android:
				{
					AndroidQualityDetector( out rq );	
				}
				break;

			default:
				{
					OtherQualityDetector( out rq );
				}
				break;
			}
		}

		private void AndroidQualityDetector( out RuntimeQuality rq )
		{
			rq = new RuntimeQuality();
			
			int iProcessorCount = SystemInfo.processorCount;
			// Tiers by core count: 1 core gives low, 2 cores give mid, and any other count gives
			// high. For example, 4 cores give mirrors on, a 256 render texture and per-frame cube
			// map updates.
			if ( 1 == iProcessorCount ) //低端机
			{
				rq.mCurrentQuality = EGAME_QUALITY.Low;
				rq.mTargetLevel = QualityLevel.Fastest;
			
				rq.mIsMirror = false;
				// The low tier never sets mRenderTextureSize or the cube map type, so they keep
				// their defaults of 0 and None.
				rq.mIsUseRenderTexture = false;
				
			}
			else if ( 2 == iProcessorCount ) //中端机
			{
				rq.mCurrentQuality = EGAME_QUALITY.Mid;
				rq.mTargetLevel = QualityLevel.Fast;


				rq.mIsMirror = true;
				rq.mIsUseRenderTexture = true;
				rq.mRenderTextureSize = 128;
				
				rq.mPerFrameUpdateCubemapOneFace = EUPDATE_CUBE_MAP_TYPE.PerFrameOneFace;
				
			}
			else //高端机
			{
				rq.mCurrentQuality = EGAME_QUALITY.High;
				rq.mTargetLevel = QualityLevel.Simple;
				
				rq.mIsMirror = true;
				rq.mIsUseRenderTexture = true;
				rq.mRenderTextureSize = 256;
				
				rq.mPerFrameUpdateCubemapOneFace = EUPDATE_CUBE_MAP_TYPE.PerFrame;
				
			}
		}

		private void OtherQualityDetector( out RuntimeQuality rq )
		{
			// Same settings as the high Android tier.
			rq = new RuntimeQuality();
			
			rq.mCurrentQuality = EGAME_QUALITY.High;
			rq.mTargetLevel = QualityLevel.Simple;

			rq.mIsMirror = true;
			rq.mIsUseRenderTexture = true;
			rq.mRenderTextureSize = 256;

			rq.mPerFrameUpdateCubemapOneFace = EUPDATE_CUBE_MAP_TYPE.PerFrame;
		}
	}
}
