using UnityEngine;
namespace CarPhy
{
	/// <summary>
	/// Car param.
	/// 用于设定车辆的基本属性
	/// </summary>
	public class CarParam
	{
		/// <summary>
		/// No initializer, so this stays 0 until a caller sets it.
		/// </summary>
		public float MIN_DEGREE;	// 最小宽度

		/// <summary>
		/// The auto-properties below have no initializer and start at 0 until assigned.
		/// </summary>
		public float MAX_SPEED{ get; set;} // 过弯的速度
        public float SPEED_UP_DELTA { get; set; } // 暂时不用 加速度
        public float MAX_SPEED_UP { get; set; } //暂时不用 加速最大速度
        public float LEFT_RIGHT_SHOW_MAX_ANGLE_DELTA { get; set; } // 暂时不用
		public float LEFT_RIGHT_SHOW_MAX_ANGLE = 60; // 暂时不用

		public float MOVE_RADIUS = 10; //  点路径的减速距离
		public float DEFAULT_DRAW_BOARD = 0.2f; // 漂移时候的后轮滑道
		public float DRAWBOARDINCREASE = 1; // 释放轮迹的时间 暂时不用

		public float BIG_CYCLE_RADIUS = 18; // 是否是用大的圆圈走向拐点的判定 (是否漂移的判定)

		/// <summary>
		/// Together with MAX_ROTATE_SPEED_MUL this gives a rotation ratio range of 0.3 to 1.
		/// </summary>
		public float MIN_ROTATE_SPEED_MUL = 0.3f; // 最低的旋转比
		public float MAX_ROTATE_SPEED_MUL = 1; // 最大的旋转比

		public float CTRL_TIME_MUL = 3.5f; // 控制漂移的时候偏移以前切换为自动控制的时间比

		public float KEY_DOWN_ROTATE = 20; // 手点击屏幕的时候旋转的速度
		public float KEY_DOWN_DRIFT_ROTATE = 5; // 手点击屏幕的时候漂移旋转的速度

		public float ROTATE_DELTA = 3; // 自动旋转的时候的平滑处理
		public float ROTATE_DRIFT_DELTA = 3; // 自动漂移旋转的时候的平滑处理
		public float ROTATE_MIN_SPEED = 0.4f; // 暂时没启用 和键盘控制有关系
		public float ROTATE_MAX_SPEED = 1;

		/// <summary>
		/// The collision values below are plain defaults; nothing in this class clamps them or
		/// checks their order.
		/// </summary>
		public float COLLISION_DOWN = 0.7f; // 撞到怪物能量减少接口
		public float COLLISION_CAR_DOWN = 0.6f;
		public float COLLISION_MIN_POWER = 0.8f; // 暂时没启用  控制速度和键盘控制有关系
		public float COLLISION_MAX_POWER = 1f;
		public float COLLISION_LINE_CUT_OFF = 0.95f; // 碰撞其他直线后的能力量衰减
		public float COLLISION_BASE_POWER = 8f; // 碰撞爆炸力度
		public float COLLISION_SIDE_CLOSE = 0.4f; // 车身拼贴关系

		public float DIRFT_ANGLE = 28; // 旋转的时候对正前方的角度控制
		public float ROTATE_EXPECT_TIME = 3; // 自动旋转的时候的偏移预计时间
		public float ROTATE_NORMAL_EXPECT_TIME = 3; // 一般移动的时候的偏移预计时间

	}
}
