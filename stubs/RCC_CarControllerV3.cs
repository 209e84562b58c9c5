// Stand-in for the car physics store asset: only the switch that the scripts set.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
}
