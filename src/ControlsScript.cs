/*
 * Turns an on-screen button into a held car input. The button's own tag picks the axis, pressing
 * sets it to ±1 and releasing sets it back to 0 on the CarController found by the Vehicle tag.
 */
using UnityEngine;

using UnityEngine.EventSystems;

public class ControlsScript : MonoBehaviour, IPointerUpHandler, IPointerDownHandler {

    GameObject Car;
    CarController CarControlScript;
    // Use this for initialization
    void Start () {
        Car = GameObject.FindWithTag("Vehicle");
        CarControlScript = Car.GetComponent<CarController>();
        CarControlScript.inputs.isMobileControls = true;
	
	}

    /// <summary>
    /// A GameObject has one tag, so only one branch fires. Speed and Back share yAxis while Left
    /// and Right share xAxis.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if(gameObject.tag=="Speed")
        {
        CarControlScript.inputs.yAxis = 1f;
        }

        if (gameObject.tag == "Back")
        {
            CarControlScript.inputs.yAxis = -1f;
        }
        if (gameObject.tag == "Left")
        {
            CarControlScript.inputs.xAxis = -1f;
        }
        if (gameObject.tag == "Right")
        {
            CarControlScript.inputs.xAxis = 1f;
        }
           
    }

   public void OnPointerUp(PointerEventData eventData)
    {
        if (gameObject.tag == "Speed")
        {
            CarControlScript.inputs.yAxis =0f;
        }

        if (gameObject.tag == "Back")
        {
            CarControlScript.inputs.yAxis = 0f;
        }
        if (gameObject.tag == "Left")
        {
            CarControlScript.inputs.xAxis = 0f;
        }
        if (gameObject.tag == "Right")
        {
            CarControlScript.inputs.xAxis = 0f;
        }

      
    }
}
