/// <summary>
/// The menu's ship descriptions, one per preview, shown as text.
/// </summary>
[System.Serializable]
public class ShipDataContainer
{
    public ShipData[] ships;
}

[System.Serializable]
public class ShipData
{
    public string shipTitle;
    public string canonCount;
    public string range;
    public string damage;
    public string rotationSpeed;
    public string HP;
    public string maxSpeed;
}
