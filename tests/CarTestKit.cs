using System.Collections.Generic;
using CarPhy;
using UnityEngine;

/// <summary>Records what the car library notifies, and drives cars frame by frame.</summary>
class CarTestKit : ICarPhyNotify
{
    public readonly List<string> mEvents = new List<string>();

    public void NotifyCollision() { mEvents.Add("Collision"); }
    public void NotifyCarState(ECAR_STATE state) { mEvents.Add("State " + state); }
    public void NotifyCurrentGroundTag(string tag) { mEvents.Add("Tag " + tag); }
    public void NotifyCarCollider(Collision onePoint) { mEvents.Add("Collider " + onePoint.gameObject.name); }
    public void NotifyCarSpeedUpType(ESPEEDUP_TYPE type) { mEvents.Add("SpeedUp " + type); }
    public void NotifyChangeWeather(Color color) { mEvents.Add("Weather " + color); }

    public static void Drive(AIBase car, float seconds)
    {
        for (float t = 0f; t < seconds - 1e-4f; t += TrackScene.FRAME_TIME)
        {
            car.Update(TrackScene.FRAME_TIME);
        }
    }
}
