/*
 * Empty marker component; Projectile.OnDidDamage is passed one.
 */
using UnityEngine;

public class HitBox : MonoBehaviour
{
}
