using UnityEngine;

namespace CarPhy
{
	//四个轮子的位置
	public enum EWHEEL_POS
	{
		/// <summary>
		/// The values run from 0 to 3 in this order: front, rear, left, right.
		/// </summary>
		FRONT = 0,
		REAR ,
		LEFT ,
		RIGHT,
	};
	
	/// <summary>
	/// Speed-up type.
	/// 引擎加速的方式 后续可以暂不用 因为是一个方向会使用的东西
	/// </summary>
	public enum ESPEEDUP_TYPE
	{
		/// <summary>
		/// 0x3E8 is 1000, so these values are 1000, 1001 and 1002. ECAR_STATE also uses 1000 and
		/// 1001, so a raw int alone cannot tell which enum it came from.
		/// </summary>
		SpeedUp = 0x3E8,
		SceneSpeedUp,
		SmallJet,
	};
	
	/// <summary>
	/// Car state.
	/// 车辆的状态 用于作为状态机的切换条件 目前只有 漂移 不漂移 因为漂移和撞击会暗藏怪物消失的条件
	/// </summary>
	public enum ECAR_STATE
	{
		None = 1000,
		Drift,
	};

	public enum EDRIFT_STATE
	{
		/// <summary>
		/// Values start at 100, so they don't collide with ECAR_STATE, which starts at 1000.
		/// </summary>
		None = 100,
		Drift,
		Revert,
	}
	
	/// <summary>
	/// Car physics notifications.
	/// 车辆的通知要出出现的事件
	/// </summary>
	public interface ICarPhyNotify 
	{

		
		//撞到对象
		void NotifyCollision();
		
		//车辆状态
		void NotifyCarState( ECAR_STATE state );
		
		//车辆当前所在的地表的 tag 暂时未用
		void NotifyCurrentGroundTag( string tag );
		
		//物理引擎的碰撞状况
		void NotifyCarCollider( Collision onePoint );
		
		//车辆加速的方式
		void NotifyCarSpeedUpType( ESPEEDUP_TYPE type );
		
		//获取当前特效 回掉其他控制 类似于 切换天气动效
		void NotifyChangeWeather( Color color );
		
	}
}
