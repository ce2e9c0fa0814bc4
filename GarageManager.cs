using System.Collections.Generic;

/// <summary>
/// The cars the player owns. Listeners hear each change of the count.
/// </summary>
public class GarageManager
{
    // Item_Car1 to Item_Car8 in EItemID.
    public const int TOTAL_CAR_COUNT = 8;

    public static GarageManager Instance()
    {
        return Singleton<GarageManager>.Instance();
    }

    private List<EItemID> mOwnCars = new List<EItemID>();
    private List<IOwnCar> mNotifyList = new List<IOwnCar>();

    public int GetOwnCarCount()
    {
        return mOwnCars.Count;
    }

    public void RegisterNotify(IOwnCar notify)
    {
        mNotifyList.Add(notify);
    }

    public void UnRegisterNotify(IOwnCar notify)
    {
        mNotifyList.Remove(notify);
    }

    /// <summary>
    /// A car already owned is not added again.
    /// </summary>
    public void UnlockCar(EItemID car)
    {
        if (mOwnCars.Contains(car))
        {
            return;
        }

        mOwnCars.Add(car);
        foreach (IOwnCar notify in mNotifyList.ToArray())
        {
            notify.OnChangeCarCount(mOwnCars.Count);
        }
    }
}
