/*
 * Close hides this object and turns on the main canvas.
 */
using UnityEngine;
public class FirstScreenController : MonoBehaviour {

    public Canvas mainCanvas;

    public void Close()
    {
        gameObject.SetActive(false);
        mainCanvas.enabled = true;
    }

}
