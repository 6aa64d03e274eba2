using UnityEngine;

public class PlayerHuman : MonoBehaviour
{
    public static PlayerHuman Instance
    {
        get;
        internal set;
    }

    public int ConquestGold
    {
        get;
        set;
    }

    void Awake()
    {
        Instance = this;
    }
}
