using UnityEngine;

/// <summary>The elephants' level; explosion only names it.</summary>
public class ElephantGenerator : MonoBehaviour
{
}
