using DarkTonic.MasterAudio;
using UnityEngine;

public class Coin : Clickable
{
    public bool debug = true;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public override void OnClick()
    {
        if(debug)
        {
            Debug.Log("Clicked on "+name);
        }

        // Each click gives one gold to both the saved total and the current conquest.
        PlayerData.Instance.gold++;
        PlayerHuman.Instance.ConquestGold++;

        // Destroy takes effect at frame end, so the transform is still valid for the sound call
        // below.
        Destroy(gameObject);

        MasterAudio.PlaySound3DAndForget("Coin Collect", transform);
    }
}
