/*
 * Fires a burst of three projectiles when the looked-up input button goes down. Each shot spawns
 * projectilePrefab at muzzle, launches it along aimReference's forward vector and replays an
 * animation that Start sped up to speed 5.
 */
using UnityEngine;

internal sealed class BurstShooter : MonoBehaviour
{
    private Animation anim;
    public GameObject aimReference;
    public GameObject projectilePrefab;
    public Transform muzzle;
    private int shotsRemaining;
    private void Start()
    {
        this.anim = base.GetComponent<Animation>();
        this.anim[StringLookup.cv(-2137415162)].speed = 5f;
    }
    private void Update()
    {
        if (Input.GetButtonDown(StringLookup.cv(-2137412953)))
        {
            this.StartBurst();
        }
    }
    private void StartBurst()
    {
        this.shotsRemaining = 3;
        this.ShootOne();
    }
    private void ShootOne()
    {
        GameObject projectile = (GameObject)Object.Instantiate(this.projectilePrefab, this.muzzle.position, this.muzzle.rotation);
        WeaponProjectile weaponProjectile = projectile.GetComponent<WeaponProjectile>();
        weaponProjectile.Launch(this.aimReference.transform.forward, 80f, 1000f, 20, null);
        this.anim.Play(StringLookup.cv(-2137415162));
        // Across calls the count falls 3, 2, 1, 0. Another call is scheduled by name 0.6 s later
        // only while the count stays above zero. Pressing again mid-burst resets the count to 3.
        if (--this.shotsRemaining > 0)
        {
            base.Invoke(StringLookup.cv(-2137415142), 0.6f);
        }
    }
}
