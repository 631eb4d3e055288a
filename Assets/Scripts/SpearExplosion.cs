using UnityEngine;

/// <summary>The spear launcher's blast; KnightDamageReceiver only names it.</summary>
public class SpearExplosion : MonoBehaviour
{
}
