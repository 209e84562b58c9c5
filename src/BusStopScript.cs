/*
 * Runs the scene played when the bus stops. StopDetected hands control from the player camera, HUD
 * and bus to this stop's AnimationCamera and Animators, and tells StartPointScript to move on to
 * the next stop. Four seconds later ResetAnimation gives control back. Ten seconds after that,
 * DestroyAnimation rewinds the Animators and hides the animation child that EnableAnimation
 * picked.
 */
using UnityEngine;

public class BusStopScript : MonoBehaviour {

    internal GameObject startPoint;

	internal BusStopAreaScript area;

	bool destroyed = false;

    public int animationNumber;

    internal int id;

    internal bool enabled = true;

    public string animationTag;

    internal string animationName;

    void Start()
    {

        area = GetComponentInChildren<BusStopAreaScript>();
        area.Deactivate();
		
    }

	public void StopDetected(BusStopAreaScript area){

        // This is the class's own enabled field, which hides the inherited MonoBehaviour.enabled;
        // while it is false, detections are ignored.
        if (!enabled)
            return;

		StartPointScript sp = startPoint.GetComponent<StartPointScript> ();
		sp.camera.SetActive (false);
		sp.canvas.SetActive (false);
		sp.bus.GetComponent<RCC_CarControllerV3> ().canControl = false;

		transform.Find ("AnimationCamera").gameObject.SetActive (true);
		Transform[] objs = GetComponentsInChildren<Transform> ();
		foreach (var item in objs) {
			Animator an = item.GetComponent<Animator> ();
			if (an != null) {
				an.enabled = true;
			}
		}
		Invoke ("ResetAnimation",4f);
		startPoint.GetComponent<StartPointScript> ().NextStop (this,area);


	}

	public void ResetAnimation(){
		transform.Find ("AnimationCamera").gameObject.SetActive (false);
		StartPointScript sp = startPoint.GetComponent<StartPointScript> ();
		sp.camera.SetActive (true);
		sp.canvas.SetActive (true);
		sp.bus.GetComponent<RCC_CarControllerV3> ().canControl = true;
        Invoke("DestroyAnimation", 10f);
	}

    public void DestroyAnimation()
    {
        Transform[] objs = GetComponentsInChildren<Transform>();
        foreach (var item in objs)
        {
            Animator an = item.GetComponent<Animator>();
            if (an != null)
            {
                an.Rebind();
            }
        }
        // animationName is set only by EnableAnimation, which must have run before this.
        transform.Find(animationName).gameObject.SetActive(false);
    }

    public void EnableAnimation()
    {
        // Random.Range with ints leaves out the upper bound, so the suffix runs from 1 to
        // animationNumber; with tag Anim and 3, the names are Anim1 to Anim3.
        animationName = animationTag + Mathf.Floor(Random.Range(0, animationNumber) + 1);

        transform.Find(animationName).gameObject.SetActive(true);
    }
}
