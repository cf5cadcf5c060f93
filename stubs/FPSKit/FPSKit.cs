// Stand-ins for the first-person player kit, written here from the game's calls: the player's
// zoom state and its camera, which stands beside the body and is kept on it, the weapon list and
// the weapons, which fire a ray and send their damage by message to what it hits.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public bool zoomed;
    public GameObject cameraObject;
    public float cameraHeight;

    // Each frame the camera object moves to the body's position, raised by cameraHeight. It is never turned.
    void Update()
    {
        cameraObject.transform.position = transform.position + new Vector3(0, cameraHeight, 0);
    }
}

public class PlayerWeapons : MonoBehaviour
{
    public int firstWeapon;
    public GameObject[] weaponOrder;

    public void MyCurrentWeapon(int weapon)
    {
        for (var i = 0; i < weaponOrder.Length; i++) weaponOrder[i].SetActive(i == weapon);
    }
}

public class WeaponBehavior : MonoBehaviour
{
    public float damage;
    public int bulletsLeft = 30;
    public bool unlimitedBullets;
    public float range = 100;

    public void Fire()
    {
        if (!unlimitedBullets)
        {
            if (bulletsLeft <= 0) return;
            bulletsLeft--;
        }
        if (Physics.Raycast(transform.position, transform.forward, out var hit, range))
            hit.collider.gameObject.SendMessage("ApplyDamage", damage);
    }
}
