using UnityEngine;

/// <summary>
/// Sits on a cash particle effect and names the transform its particles fly to (the cash label).
/// </summary>
public class ParticleSystemTarget : MonoBehaviour
{
    public Transform Target;
}
