/*
 * Base for ad providers: the static Instance holds the active one, and the virtual Show and Hide
 * forward to it.
 */
using UnityEngine;

public class AdsSystem : MonoBehaviour
{

    public static AdsSystem Instance = null;
    public virtual void Show(string type)
    {
        Instance.Show(type);
    }
    public virtual void Hide(string type)
    {
        Instance.Hide(type);
    }


}
