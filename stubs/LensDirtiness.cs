// Stand-in for the lens dirt camera effect store asset: a behaviour that is only switched on and
// off (enabled), as nothing is rendered.
using UnityEngine;

public class LensDirtiness : MonoBehaviour
{
}
