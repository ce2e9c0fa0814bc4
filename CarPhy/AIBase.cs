/*
 * Provides helpers for a car physics AI and an abstract base car. The helpers are a shared on/off
 * toggle, a shared looping list of sample points, and small sign and side tests. AIBase keeps
 * target and applied poses, boost timers and ground data, and forwards events to an optional
 * ICarPhyNotify listener. Update stores the real frame time, then runs CheckInput, InternalUpdate
 * and InternalUpdateNormal with mDeltaTime (set through DeltaTime). When control is disabled, it
 * then raycasts to the ground and applies the pose. Subclasses supply behaviour by overriding the
 * empty virtual hooks.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


namespace CarPhy{
    /// <summary>
    /// Toggles between passing a value through and returning zero, flipping every MAX_VALUE
    /// seconds. The state is static, so every caller shares one timer, and two calls in a frame
    /// advance it twice.
    /// </summary>
    public class PingPong{
        public static float MAX_VALUE = 0.1f;
        static bool positive = true;
        static float TIME_PASS = 0f;
        public static float GetPingPong(float targetVal, float deltaTime)
        {
            // Example with MAX_VALUE 0.1 and deltaTime 0.03: the first three calls reach 0.09 and
            // return targetVal. The fourth reaches 0.12, flips to the zero phase, resets the timer
            // and returns 0.
            TIME_PASS += deltaTime;
            if (TIME_PASS >= MAX_VALUE)
            {
                positive = !positive;
                // The timer restarts at zero rather than keeping the overshoot, so each phase
                // lasts at least MAX_VALUE.
                TIME_PASS = 0f;
            }
            
            if (!positive) return 0f;
            
            return targetVal;
        }
        /// <summary>
        /// Restores the starting phase, so the next sequence begins by returning targetVal.
        /// </summary>
        public static void Reset()
        {
            TIME_PASS = 0f;
            positive = true;
        }
    }
    /// <summary>
    /// One shared sample track, reached through Instance. Lookups wrap with modulo, so the track
    /// behaves as a loop.
    /// </summary>
    public class AISampleList{
        public List<AISampleInfo> mList = new List<AISampleInfo>();
        static AISampleList mInstance = new AISampleList();
        public static AISampleList Instance(){
            // The static initializer already creates the instance; this only rebuilds it if the
            // field was set to null.
            if(mInstance == null){
                mInstance = new AISampleList();
            }
            return mInstance;
        }

        public bool IsLoadSample{
            get{
                return SampleCount > 0;
            }
        }

        public int SampleCount{
            get{
                return mList.Count;
            }
        }

        public void AddSample(AISampleInfo sample){
            mList.Add(sample);
        }

        /// <summary>
        /// A null array is ignored. Samples are appended, not replaced, so Clear must be called
        /// first to load a fresh track.
        /// </summary>
        public void LoadSample(AISampleInfo[] sampleList){
            if(sampleList == null){
                return;
            }

            mList.AddRange(sampleList);
        }

        public void Clear(){
            mList.Clear();
        }

        public AISampleInfo[] GetNextPoint(int currentIndex, int nextCount){
            return GetNextPoint(currentIndex, nextCount, -1);
        }

        /// <summary>
        /// Returns clones of up to nextCount samples starting at currentIndex, wrapping past the
        /// end. A maxLength above zero caps the summed distance between consecutive returned
        /// points. Samples must be loaded first, because an empty list makes the modulo divide by
        /// zero.
        /// </summary>
        public AISampleInfo[] GetNextPoint(int currentIndex, int nextCount, int maxLength){
            // Zero requested points gives null, not an empty array.
            if(nextCount == 0){
                return null;
            }

            int real_index = 0;
            // -1 means no current sample yet and starts from the first one.
            if(-1 == currentIndex){
                real_index = 0;
            }else{
                real_index = currentIndex;
            }

            int total_length = 0;

            List<AISampleInfo> list = new List<AISampleInfo>();
            for(var i = 0; i < nextCount; i++){
                int sampleIndex = (real_index + i) % mList.Count;

                // No distance is measured before the first point, so at least one point is
                // returned whenever nextCount is positive.
                if(  (list.Count > 0) && (maxLength > 0)  ){
                    // list[i-1] is always the last point added, because points are added on every
                    // pass until the break. Each segment is truncated to int before summing.
                    // Example: points 3 units apart with maxLength 5 give totals 3 and then 6, so
                    // two points are returned.
                    total_length += (int)Vector3.Distance(list[i-1].mPosition, mList[sampleIndex].mPosition);
                    if(total_length > maxLength){
                        break;
                    }
                }

                list.Add(mList[sampleIndex].Clone());
            }

            return list.ToArray();
        }


        /// <summary>
        /// A negative index gives null. Other indexes wrap, so index 7 on a 5-sample track returns
        /// sample 2, cloned so the caller cannot change the shared list.
        /// </summary>
        public AISampleInfo GetPoint(int index){
            if(index < 0){
                return null;
            }

            int sampleIndex = index % mList.Count;
            return mList[sampleIndex].Clone();
        }
    }

    public class MathfEx{
        /// <summary>
        /// Returns -1 when l is smaller, 1 when larger, and 0 when Mathf.Approximately treats them
        /// as equal.
        /// </summary>
        public static float GetDirByDistance(float l, float r){
            if( Mathf.Approximately(l, r) ){
                return 0;
            }

            if(l < r){
                return -1;
            }

            if(l > r){
                return 1;
            }

            return 0;
        }

        static public int CalculateAngleDir(Vector3 fwd, Vector3 pos, Vector3 targetPos, Vector3 up){
            Vector3 targetDir = targetPos - pos;
            return AngleDir(fwd, targetDir, up);
        }

        /// <summary>
        /// The cross product's component along up tells the side of targetDir. With fwd (0,0,1),
        /// target (1,0,0) and up Vector3.up, the cross is (0,1,0), so a target to the right gives
        /// 1. A target straight ahead or behind gives 0.
        /// </summary>
        static public int AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up){
            Vector3 perp = Vector3.Cross(fwd, targetDir);
            float dir = Vector3.Dot(perp, up);
            if (dir > 0f) {
                return 1;
            } else if (dir < 0f) {
                return -1;
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Values within ±0.01 count as zero, so 0.005 returns 0.
        /// </summary>
        static public int Sign(float param){
            if(param > 0.01f){
                return 1;
			}else if(param < -0.01f){
				return -1;
			}

			return 0;
        }

        /// <summary>
        /// True whenever either value is zero, since only a negative product counts as differing
        /// signs.
        /// </summary>
        static public bool SameSign(float lp, float rp){
            return !(lp * rp < 0);
        }

        /// <summary>
        /// Shifts curAngle by 360 so it lies within 180 degrees of centerAngle, then reports which
        /// side it is on, with equality counting as -1. Example: center 10, cur 350 becomes -10 and
        /// gives -1; center 350, cur 5 becomes 365 and gives 1.
        /// </summary>
        static public int GetAngleSide(int centerAngle, int curAngle){
            if (curAngle > centerAngle + 180)
            {
                curAngle -= 360;
            }
            else if (curAngle < centerAngle - 180)
            {
                curAngle += 360;
            }

            if (curAngle <= centerAngle)
                return -1;

            return 1;
        }
    }

    /// <summary>
    /// Shared state and plumbing for one AI-driven car: pose targets, boost durations, ground data
    /// and notifications. Movement logic lives in the overridden hooks.
    /// </summary>
    public abstract class AIBase
    {
        /// <summary>
        /// Static, so one value applies to every car.
        /// </summary>
        public static float MAX_SPEED{get;set;}
        public static float mBalanceSpeed = 1.0f;
        public static float SPEED_UP_FOV = 90.0f;

        /// <summary>
        /// Ray length used by both PickGround and PickLayer.
        /// </summary>
        private readonly float DEFAULT_PICK_LENGTH = 10f;
        private readonly Vector3 HEIGHT_OFFSET = new Vector3(0f, 0f, 0f);
        /// <summary>
        /// Bit mask selecting layer 19 only; PickGround casts against nothing else.
        /// </summary>
        private readonly int GROUND_LAYER = 1<<19;
        /// <summary>
        /// Masks for layers 15 and 18, for subclasses to pass to raycasts.
        /// </summary>
        protected readonly int PICK_COLOR_GROUND = 1 << 15;
        protected readonly int PICK_WEATHER_GROUND = 1 << 18;

        protected Transform mRoot; //Mine.
        protected Rigidbody mRigidbody; //Mine.

        protected int mCurrentSampleIndex;
        protected float mDeltaTime;

        protected List<AISampleInfo> mSamples = new List<AISampleInfo>();

        public Vector3 mCurrentSamplePosition = Vector3.zero;
        protected Quaternion mCurrentSampleRotation = Quaternion.identity;
        protected Vector3 mLastSamplePoint;
        protected Vector3 mSamplePointVector;

        /// <summary>
        /// Target pose. PickGround starts its ray from this position, while Apply moves the car to
        /// RealCarPosition instead.
        /// </summary>
        protected Vector3 mPositionToSet = Vector3.zero;
        protected Quaternion mRotationToSet = Quaternion.identity;

        protected Vector3 mOffset = Vector3.zero;
        protected Vector3 mRotOffset = Vector3.zero;
        protected Vector3 mShowRotation = Vector3.zero;

        protected AIOffset mAIOffset;
        public AIOffset AIOFFSET{
            get{return mAIOffset;}
            set{mAIOffset = value;}
        }

        protected float mSpeedUp;
        protected float mAccTimePass;
        protected float mColliderAddition;

        /// <summary>
        /// Returned by BalanceDistance; its setter stores nothing, so this stays 0.6 unless a
        /// subclass writes the field.
        /// </summary>
        protected float mCurSpringBalanceDistance = 0.6f;


        protected bool mIsLostControl;
        public float SPEED_UP{
            get{return mSpeedUp;}
            set{
                mSpeedUp = value;
            }}

        public float ColliderAddition{
            set{
                mColliderAddition = value;
            }
        }

        public Vector3 RootPos{
            get{return mRoot.position;}
        }
        public bool InitPos{
            get{
                return mInitPos;
            }
            set{
                mInitPos = value;
            }
        }

        public bool LostControl{
            get{return mIsLostControl;}
            set{mIsLostControl = value;}
        }
         
        //This two variable is used to control the AI.
        //If not enable control, the normal way is used
        public bool EnableControl{
            get{return mIsControlEnabled;}
            set{mIsControlEnabled = value;}
        }

        protected bool mIsControlEnabled = true;
        
        public float DeltaTime{
            get{ return mDeltaTime; }
            set{ mDeltaTime = value; }
        }

        public float BalanceDistance{		
            get{ return mCurSpringBalanceDistance; }    
            set{}
        }


        public bool IsSpeedUp{get;set;}
        public float MAX_SPEED_UP{ get; set; }
        public float TotalDeltaTime{get;set;}
        public bool REAL_COLLISION { get; set; }

        protected int mVel = 0;
        protected List<PhsCollisionInput> mCollisionList = new List<PhsCollisionInput>();

  
        protected Vector3 mDeltaTranslate = Vector3.zero;

        protected bool mInitPos = true;
        protected KeyState mLastKeyState;

        protected EDRIFT_STATE mDriftState = EDRIFT_STATE.None;
        protected EDRIFT_STATE mLastDriftState = EDRIFT_STATE.None;
        protected ECAR_STATE mCarState = ECAR_STATE.None;

        protected float  SPEED_UP_DELTA{get;set;}

        public bool IS_DRIFT{
            get;
            set;
        }
        public KeyState KEY_STATE{
            get{return mLastKeyState;}
        }

        public EDRIFT_STATE CURRENT_DRIFT_STATE{
            get{return mLastDriftState;}
        }

        public ECAR_STATE CURRENT_CAR_STATE{
            get{
                return mCarState;
            }
        }

        public string CURRENT_GROUND_NAME{
            get;
            set;
        }

        public Vector3 CURRENT_GROUND_NORMAL{
            get;
            set;
        }
        
        public Color CURRENT_GROUND_COLOR{
            get;
            set;
        }

        protected Color LAST_GROUND_COLOR{
            get;
            set;
        }

        protected List<Collision> mCollisionPointList = new List<Collision>();

        protected float RealDeltaTime;

        //jet
        public Quaternion Current_Rotate{get{ return mCurrentSampleRotation; }}
        protected float mSmallJetTimePass;

        protected float RealVelocity;
        protected float mEscapedTime;
        protected RaycastHit mRh;

        public float DriftSide{
            get;
            set;
        }

        public float LastDriftSide{
            get;
            set;
        }

        public string CurrentGroundTag{
            get;
            set;
        }

        public string LastGroundTag{
            get;
            set;
        }

        protected Vector3 mVelocity = Vector3.zero;
        public Vector3 Velocity{
            get{ return mVelocity; }
        }

        public int CurrentSpeed{
            get{return mVel;}
        }
        public int CurrentIndex{get{return mCurrentSampleIndex;} }
        public Vector3 Offset{get{return mOffset;}}
        protected CarController mController;
        protected bool mLostControl;
        protected float mT;
        protected Vector3 BoxOffset;
        protected BoxCollider mBox;
        //Used to aid tipping the car. 
        protected Vector3 mPickOffset;
        protected ICarPhyNotify mNotify;

        public bool IsSmallJet{ get; set; }
        public float SmallJetAddition{ get { return MAX_SPEED_UP; } }
        protected float SmallJetMaxTime{get;set;}
        /// <summary>
        /// Example: mul 0.2 gives 0.5 × 1.2 = 0.6 seconds. Until SetSpeedupMul is called, each max
        /// time stays 0.
        /// </summary>
        protected void MulSmallJet(float mul){
            SmallJetMaxTime = DEFAULT_SHADOW_SMALL_JET * (1.0f + mul);
        }


        public bool IsSceneSpeedUp { get; set; }
        public float SceneSpeedUpAddition { get { return MAX_SPEED_UP; } }
        protected float mSceneSpeedUpTimePass;
        protected float SceneSpeedUpMaxTime { get; set; }
        /// <summary>
        /// Example: mul 0.5 gives 2 × 1.5 = 3 seconds.
        /// </summary>
        protected void MulSceneSpeedUp(float mul){
            SceneSpeedUpMaxTime = DEFAULT_SCENE_ACC_TIME * (1.0f + mul);
        }
        protected const float DEFAULT_ACC_TIME = 4.5f;
        protected const float DEFAULT_SCENE_ACC_TIME = 2f;
        protected const float DEFAULT_SHADOW_SMALL_JET = 0.5f;
        protected float SpeedUpMaxTime { get; set; }
        /// <summary>
        /// Example: mul 0.2 gives 4.5 × 1.2 = 5.4 seconds.
        /// </summary>
        protected void MulSpeedUp(float mul){
            SpeedUpMaxTime = DEFAULT_ACC_TIME * (1 + mul);
        }


        public AIBase(){

        }

        /// <summary>
        /// Seeds the target pose from the transform and zeroes the stored key input.
        /// RealCarPosition is not set here, so InitializeSample or ResetPosition should run before
        /// Apply.
        /// </summary>
        public AIBase(Transform root, Rigidbody rigidbody){
            mRoot = root;
            mRigidbody = rigidbody;
            mPositionToSet = root.position;
            mRotationToSet = root.rotation;

            mLastKeyState.Horizontal = 0.0f;
            mLastKeyState.Vertical = 0.0f;
            mLastKeyState.HorizontalDrawboard = 0.0f;
            IsSpeedUp = false;
        }

        /// <summary>
        /// Types not listed are ignored and leave every duration unchanged.
        /// </summary>
        public void SetSpeedupMul(ESPEEDUP_TYPE type, float mul){
            switch(type){
            case ESPEEDUP_TYPE.SmallJet:
                MulSmallJet(mul);
                break;
            case ESPEEDUP_TYPE.SpeedUp:
                MulSpeedUp(mul);
                break;
            case ESPEEDUP_TYPE.SceneSpeedUp:
                MulSceneSpeedUp(mul);
                break;
            }
        }

        /// <summary>
        /// Returns 0 for unlisted types, and also for any type whose multiplier was never set.
        /// </summary>
        public float GetSpeedUpTime(ESPEEDUP_TYPE type){
            switch(type){
            case ESPEEDUP_TYPE.SmallJet:
                return SmallJetMaxTime;
            case ESPEEDUP_TYPE.SpeedUp:
                return SpeedUpMaxTime;
            case ESPEEDUP_TYPE.SceneSpeedUp:
                return SceneSpeedUpMaxTime;
            }

            return 0;
        }
        public void SetNotify(ICarPhyNotify notify){
            mNotify = notify;
        }
        
        /// <summary>
        /// Requires AIOFFSET to be set first. Copies its start pose into every tracking field, so
        /// the next Apply places the car at the start.
        /// </summary>
        public void InitializeSample(){
            mCurrentSamplePosition = mAIOffset.mStartPos;
            mCurrentSampleRotation = mAIOffset.mStartRotation;
            mPositionToSet = mCurrentSamplePosition;
            mLastSamplePoint = mCurrentSamplePosition;
            mRotOffset = mCurrentSampleRotation.eulerAngles;
            mShowRotation = mRotOffset;
            mRotationToSet = mCurrentSampleRotation;
            RealCarPosition = mCurrentSamplePosition;
        }

        /// <summary>
        /// Moves both the target and the applied position, then applies at once. The rotation stays
        /// as the current target rotation.
        /// </summary>
        public virtual void ResetPosition(Vector3 pos)
        {
            mPositionToSet = pos;
            RealCarPosition = pos;
            Apply();
        }
        
        public void ResetDirection(Quaternion qua){
            mRotationToSet = qua;
            Apply();
        }

        /// <summary>
        /// Stores a copy made by the AISampleInfo constructor, so later changes to the argument do
        /// not reach this list.
        /// </summary>
        public void AddAISample(AISampleInfo sample){
            AISampleInfo ai_sample = new AISampleInfo(sample);
            mSamples.Add(ai_sample);
        }

        /// <summary>
        /// Clears all three boost flags and their elapsed timers. The max durations are kept.
        /// </summary>
        public void Freeze()
        {
            IsSpeedUp = false;
            IsSmallJet = false;
            IsSceneSpeedUp = false;
            ResetAccTime();
            ResetSmallJetTime();
            ResetSceneSpeedUpTime();
        }

        public virtual void SlowDown(float lostPercent){

		}

        public void Update(float deltaTime){
            RealDeltaTime = deltaTime;
            CheckInput();
            // Both hooks receive mDeltaTime, not the deltaTime argument, which is kept only in
            // RealDeltaTime.
            InternalUpdate(mDeltaTime);
            InternalUpdateNormal(mDeltaTime);

            //Do the tipping as normal if not driven by AI
            if(!EnableControl){
                PickGround();
                Apply();
            }
        }

        public void SpeedUp(){
            InternalSpeedUp();
        }

        public void SmallJet(){
            InternalSmallJet();
        }
        public void SceneSpeedUp(){
            InternalSceneSpeedUp();
        }
        
        /// <summary>
        /// With a Rigidbody, MovePosition and MoveRotation let the physics step carry the move.
        /// Without one, the transform is set directly.
        /// </summary>
        protected virtual void Apply(){
            if(mRigidbody != null){
                mRigidbody.MovePosition(RealCarPosition);
                mRigidbody.MoveRotation(mRotationToSet);
            }else{
                mRoot.position = RealCarPosition;
                mRoot.rotation = mRotationToSet;
            }
        }

        protected void ResetAccTime(){
            mAccTimePass = 0;
        }

        protected void ResetSmallJetTime(){
            mSmallJetTimePass = 0;
        }
        
        protected void ResetSceneSpeedUpTime(){
            mSceneSpeedUpTimePass = 0;
        }

        protected void PickGround(){

            // The ray starts 3 units above the target position along the car's own up axis and is
            // cast straight down in world space. This lets it find the surface under a tilted car.
            Vector3 rayStart = mPositionToSet + mRotationToSet * Vector3.up * 3.0f;
            if(Physics.Raycast(rayStart, Vector3.down, out mRh, DEFAULT_PICK_LENGTH, GROUND_LAYER)){
                CURRENT_GROUND_NAME = mRh.transform.name;
                CURRENT_GROUND_NORMAL = mRh.normal;
                CurrentGroundTag = mRh.transform.tag;
                GroundNormal = mRh.normal;

                // Only the height snaps to the hit point; x and z of RealCarPosition are kept. On
                // a miss, nothing changes and the car keeps its last height.
                RealCarPosition.y = mRh.point.y; 

                // Listeners hear only tag changes. LastGroundTag starts null, so the first hit
                // always notifies.
                if(CurrentGroundTag != LastGroundTag){
                    NotifyGroundTag(CurrentGroundTag);
                    LastGroundTag = CurrentGroundTag;
                }
                
            }       
        }

        /// <summary>
        /// Like PickGround but with a caller-chosen direction and mask; trans is null on a miss.
        /// </summary>
        protected bool PickLayer(Vector3 pos, Vector3 dir, int layer, out Transform trans){
            RaycastHit hitInfo;
            if(Physics.Raycast(pos, dir, out hitInfo, DEFAULT_PICK_LENGTH, layer)){
                trans = hitInfo.transform;
                return true;
            }else{
                trans = null;
                return false;
            }
        }

        protected virtual void InternalUpdateNormal(float deltaTime){

        }

        /// <summary>
        /// Each notify helper does nothing without a listener.
        /// </summary>
        protected void NotifyGroundTag(string tag){
            if(mNotify != null){
                mNotify.NotifyCurrentGroundTag(tag);
            }
        }

        protected void NotifyCarState(ECAR_STATE state){
            // The state is recorded even when no listener is set, so CURRENT_CAR_STATE stays
            // current.
            mCarState = state;
            if(mNotify != null){
                mNotify.NotifyCarState(state);
            }
        }

        protected void NotifyCarCollider(Collision onePoint){
            if(mNotify != null){
                mNotify.NotifyCarCollider(onePoint);
            }
        }

        protected void NotifyCarSpeedUpType(ESPEEDUP_TYPE type){
            if(mNotify != null){
                mNotify.NotifyCarSpeedUpType(type);
            }
        }

        protected void NotifyCollision(){
            if(mNotify != null){
                mNotify.NotifyCollision();
            }
        }

        protected void NotifyWeatherChange(Color groundColor){
            if(mNotify != null){
                mNotify.NotifyChangeWeather(groundColor);
            }
        }
        
        /// <summary>
        /// Base cars report no ground colour; subclasses override this to sample it.
        /// </summary>
        public virtual Color GetCurrentGroundColor(int layer){
            return Color.clear;
        }

        protected virtual void CheckInput(){

        }

        public virtual void SetController(System.Object obj){
        }
        
        protected virtual void InternalUpdate(float deltaTime){
            
        }
        

        public virtual void OnCollisionEnter(Collision collision){

        }

        public virtual void OnCollisionExit(Collision collision){

        }

        public virtual void OnTriggerEnter(Collider collider){

        }

        public virtual void SetCarParam(CarParam param){

        }

        protected virtual void CalculateDriftState(float deltaTime){
        }



        protected virtual void InternalSmallJet(){

        }

        protected virtual void InternalSceneSpeedUp(){

        }

        protected virtual void InternalSpeedUp(){
        }

        public virtual void SetAIOffset(float offset){

        }

        /// <summary>
        /// Queues a collision only once per other player ID; a later report for the same ID is
        /// dropped. Entries are not removed here.
        /// </summary>
        public void OnCollisionEnter(PhsCollisionInput phyCollision){
            for(var i = 0; i < mCollisionList.Count; i++){
                if(phyCollision.mOtherPlayerID == mCollisionList[i].mOtherPlayerID){
                    return;
                }
            }

            mCollisionList.Add(phyCollision);
        }

        protected Color LastWeatherColor = Color.clear;
        protected Vector3 GroundNormal{get;set;}

        protected float mMulSpeed{get;set;}
        protected float mProcessMulSpeed{get;set;}

        /// <summary>
        /// The applied position written by Apply; PickGround changes only its y.
        /// </summary>
        protected Vector3 RealCarPosition = Vector3.zero;
    }
}
