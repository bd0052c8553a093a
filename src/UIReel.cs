using UnityEngine;

public class UIReel : MonoBehaviour
{
}
