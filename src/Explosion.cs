/*
 * Deals damage once, on Start, to each Health found in a sphere of radius range on the hitMask
 * layers. Damage falls linearly from full at the centre to zero at the edge, measured to the
 * closest point of each collider's bounds.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    public bool debug = false;
    public float damage = 10;
    public float range = 4;

    public LayerMask hitMask = 0;

    // Use this for initialization
    void Start ()
    {
        foreach(Collider col in Physics.OverlapSphere(transform.position, range, hitMask))
        {
            Health h = col.GetComponent<Health>();
            if (h)
            {
                // If the explosion centre lies inside the bounds, this returns the centre, so
                // distance is 0, damage is full and hitVector is zero.
                Vector3 point = col.ClosestPointOnBounds(transform.position);

                Vector3 hitVector = (point - transform.position).normalized;

                float distance = Vector3.Distance(transform.position, point);

                // Example: damage 10, range 4, point 1 away gives 10 × (1 − 1/4) = 7.5.
                float damageDone = damage * (1 - distance / range);
                h.Damage(new Health.DamageInfo(damageDone, null, point, -hitVector, hitVector));

                if (debug)
                {
                    Debug.Log(name + " hit " + col.name + " at " + distance+" for "+damageDone+" health");
                }
            }
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

}
