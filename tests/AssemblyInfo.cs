// The code keeps static state (AISampleList, PingPong, AIBase.MAX_SPEED), so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
