public class PlayerData
{
    public static PlayerData Instance
    {
        get;
        internal set;
    } = new PlayerData();

    public int gold;
}
