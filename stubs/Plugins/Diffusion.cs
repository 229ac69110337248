// Stand-in of the share plug-in: a bare type, looked up only when UNITY_ANDROID is defined.
using UnityEngine;

public class Diffusion : MonoBehaviour
{
}
