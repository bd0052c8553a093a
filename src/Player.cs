using UnityEngine;

public class Player : MonoBehaviour
{
    public static Player current;
    public int level = 1;

    void Awake()
    {
        current = this;
    }
}
