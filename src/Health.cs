using UnityEngine;

public class Health : MonoBehaviour
{
    public float health = 100;

    public void Damage(DamageInfo info)
    {
        health -= info.damage;
    }

    public class DamageInfo
    {
        public float damage;

        public DamageInfo(float damage, GameObject source, Vector3 point, Vector3 normal, Vector3 direction)
        {
            this.damage = damage;
        }
    }
}
