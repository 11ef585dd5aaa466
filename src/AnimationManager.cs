using UnityEngine;

/// <summary>
/// The type of PlyerMStright.animationManager; nothing calls it.
/// </summary>
public class AnimationManager : MonoBehaviour
{
}
