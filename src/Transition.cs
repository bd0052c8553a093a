using UnityEngine;

/// <summary>
/// The loading overlay of the scene.
/// </summary>
public class Transition : MonoBehaviour
{
    public static Transition current;

    void Awake()
    {
        current = this;
    }

    public static void Set(bool show)
    {
        current.gameObject.SetActive(show);
    }
}
