/// <summary>
/// Told by GarageManager when the number of owned cars changes.
/// </summary>
public interface IOwnCar
{
    void OnChangeCarCount(int curValue);
}
