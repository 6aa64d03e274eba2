/*
 * Gates an action on a timer: a subclass calls DoCooldown after acting, Update counts down to
 * zero, and IsReady turns true at zero. An override of Update must call the base to keep counting.
 */
using UnityEngine;

public class Cooldown : MonoBehaviour
{
    private float cooldown;

    public float cooldownTime = 1;

    public bool IsReady
    {
        get
        {
            return cooldown <= 0;
        }
    }

    // Use this for initialization
    public virtual void Start ()
    {
	
	}
	
	// Update is called once per frame
	public virtual void Update ()
    {
        if(cooldown > 0)
        {
            cooldown = Mathf.Clamp(cooldown - Time.deltaTime, 0, cooldownTime);
        }
	}

    protected void DoCooldown()
    {
        cooldown = cooldownTime;
    }
}
