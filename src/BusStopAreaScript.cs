/*
 * Trigger zone of one bus stop that brakes the player's rigidbody and reports a stop once the bus
 * sits inside a tolerance box, faces the right way and has slowed to almost zero. Activate and
 * Deactivate switch the zone and its bobbing marker on and off. After a reported stop the zone
 * ignores triggers until the player leaves it, and the closed flag set by Deactivate keeps it off
 * even then. Stops are reported to the parent BusStopScript.
 */
using UnityEngine;

public class BusStopAreaScript : MonoBehaviour {

	/// <summary>
	/// Half-widths of the stop box along world x (x) and world z (y), compared with the player's
	/// offset from this object.
	/// </summary>
	public Vector2 tolarance;
	public float maxSpeed;
	public float areaFriction;

	/// <summary>
	/// Extra damping applied inside the box while the bus is slow enough and lined up.
	/// </summary>
	public float tolaranceAreaFriction;

	/// <summary>
	/// Allowed yaw error in degrees on either side of the required heading.
	/// </summary>
	public float angleDifferenceTolarance;

	public bool showArea;
	public bool showOnEnter;

	MeshRenderer[] mr;
	internal bool closed = false;

    public bool debug = true;

	/// <summary>
	/// Starts true, so triggers are ignored until Activate runs.
	/// </summary>
	bool disabled = true;

	bool mrenabled{
		get{
			return mr [0].enabled;
		}
		set{
			foreach (var item in mr) {
				item.enabled = value;
			}
		}
	}


	void Awake(){
		// mr must be filled before Deactivate, because the mrenabled setter loops over it.
		markerTransform = transform.FindChild ("BusStopMarker");
		mr = GetComponentsInChildren<MeshRenderer> ();
		this.Deactivate ();
	}

	internal void Activate(){
		disabled = closed = false;
		enableMarker ();
		mrenabled = showArea;
	}
	internal void Deactivate(){
		
		disabled = closed = true;
		disableMarker ();
		mrenabled = false;
	}

	public float markerEffectHeight;
	public float markerEffectSpeed;
	private float markerEffectDirection = 1f;

	private bool markerEnabled;
	private Vector3 markerCurrent;
	internal Transform markerTransform;


	void Update(){
		
		// markerCurrent tracks the marker's offset from where it was enabled; since its magnitude
		// is compared with markerEffectHeight, the marker moves between +height and -height around
		// that point. converted keeps the direction from flipping again every frame while the
		// offset is still past the limit.
		if (markerEnabled) {
			
			markerCurrent += Vector3.up * Time.deltaTime * markerEffectDirection * markerEffectSpeed;
			markerTransform.position += Vector3.up * Time.deltaTime * markerEffectDirection * markerEffectSpeed;
			if (markerCurrent.magnitude > markerEffectHeight && !converted) {
				
				markerEffectDirection *= -1;
				converted = true;
			} else if(markerCurrent.magnitude <= markerEffectHeight) {
				converted = false;
			}
		}
	}

	private void enableMarker(){
		
		markerCurrent = new Vector3 (0f, 0f, 0f);
		markerEnabled = true;
		markerTransform.gameObject.SetActive (true);
	}
	private void disableMarker(){
		if (markerEnabled) {
			markerEnabled = false;
			// Taking away the accumulated offset puts the marker back at the height it had when it
			// was enabled.
			markerTransform.position -= markerCurrent;
			markerTransform.gameObject.SetActive (false);

		}
	}

	private bool converted = false;
	private void StopDetected(Collider col, Vector3 fark){
		GetComponentInParent<BusStopScript> ().StopDetected (this);

	}

	void OnTriggerStay(Collider col){
		if(disabled) return;
        if (col.gameObject.tag != "Player")
            return;

		
		// The marker is hidden while the player is inside; OnTriggerExit brings it back.
		disableMarker ();
		Vector3 relativePosition = col.gameObject.transform.position - transform.position;

		Rigidbody rb = col.gameObject.GetComponentInParent<Rigidbody> ();
		Vector3 speed = rb.velocity;
		// This runs on every physics step the player stays inside, so the damping compounds: with
		// areaFriction 0.1, a speed of 10 becomes about 9.09, then 8.26.
		speed /= 1f + areaFriction;
		rb.velocity = speed;
        if (debug)
            Debug.Log("Fark : " + relativePosition.x + "," + relativePosition.z);
        // The box test uses world axes, so the box does not turn with the stop.
        if (Mathf.Abs (relativePosition.x) < tolarance.x && Mathf.Abs (relativePosition.z) < tolarance.y) {
			
			mrenabled = false;
			// aciFark is bus yaw minus stop yaw minus 90, and eulerAngles.y lies in [0, 360), so
			// after the loop the value is in [0, 360). With stop yaw 0, a tolerance of 10 and bus
			// yaw 95, aciFark is 5 and counts as correct; bus yaw 85 gives 355, which is also
			// correct.
			float aciFark = rb.gameObject.transform.rotation.eulerAngles.y - transform.rotation.eulerAngles.y-90f;
			while (aciFark < 0f)
				aciFark += 360f;

            speed = rb.velocity;
            if (debug)
                Debug.Log("INAREA Speed : " + (speed.magnitude));
			bool angleCorrect = aciFark > 360f - angleDifferenceTolarance || aciFark < angleDifferenceTolarance ;
            if (debug)
                Debug.Log("INAREA Angle : " + angleCorrect.ToString());
            // speed holds the velocity from before this step's extra damping, so the near-zero
            // test below reads that value.
            if ( speed.magnitude < maxSpeed && angleCorrect ) {
				
				rb.velocity = speed / (1f+tolaranceAreaFriction);
                if (speed.magnitude < .001)
                {
                    rb.velocity = new Vector3(0f, 0f, 0f);
					// Setting disabled stops further trigger handling, so the stop is reported
					// only once.
					disabled = true;
					StopDetected(col, relativePosition);
                }
            }

        }
        else
        {
			mrenabled = showOnEnter;
        }
	}
	void OnTriggerExit(Collider col){
        if (col.gameObject.tag != "Player")
            return;

		// closed is true only after Deactivate, so a deactivated zone stays off when the player
		// drives away.
		if (!closed) {
			disabled = false;
			enableMarker ();
			mrenabled = showArea;
		}
    }

}
