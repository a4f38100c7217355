/*
 * Drives a car-picking screen. The global StaticVariables.CarId, stepped by the forward and
 * backward buttons, decides which of four tagged cars slides into view. Start records target
 * points from placeholder objects and finds the cars by tag. After that, Update eases every car
 * each frame toward either its centre spot or an off-screen point on the left or right. The
 * remaining handlers load the next scene or return to the main menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AnimalSelection : MonoBehaviour
{
    private AudioScript mAudioScript;
    public Material Cloudy;
    public GameObject SelectionButton;
    public GameObject FarwardBtn;
    public GameObject BackwardBtn;
    public GameObject previousbtn;

    /// <summary>
    /// Target points are copied once in Start from the placeholder objects below, and the cars move
    /// toward these copies.
    /// </summary>
    Vector3 inside;
    Vector3 insidetwo;
    Vector3 insidethree;
    Vector3 insidefour;
    Vector3 outsideright;
    Vector3 outsideleft;

    public GameObject one;
    public GameObject car1;
    public GameObject cubeoutside;
    public GameObject cubeoutsideleft;

    public GameObject two;
    public GameObject three;
    public GameObject four;

    public GameObject secondcar;
    public GameObject carone;
    public GameObject carfour;
    public GameObject carthree;

    /// <summary>
    /// Sets the easing factor used in Update; with speed 5 at 50 frames per second each step covers
    /// 5 × 0.02 = 0.1, a tenth of the remaining gap.
    /// </summary>
    public float speed;
    // Use this for initialization
    void Start()
    {
        inside = one.transform.position;
        insidetwo = two.transform.position;
        insidethree = three.transform.position;
        insidefour = four.transform.position;
        outsideright = cubeoutside.transform.position;
        outsideleft = cubeoutsideleft.transform.position;

        // Time.deltaTime is scaled by timeScale, so at 0 the Lerp factor would be 0 and no car
        // would move.
        Time.timeScale = 1;
        RenderSettings.skybox = Cloudy;
        // Replaces any inspector values for the car fields, so each car needs its tag "one" to
        // "four" in the scene.
        secondcar = GameObject.FindWithTag("two");
        carone = GameObject.FindWithTag("one");
        carthree = GameObject.FindWithTag("three");
        carfour = GameObject.FindWithTag("four");
    }

    IEnumerator Loading()
    {
        yield return new WaitForSeconds(1.2f);
    }

    void Update()
    {
        // Each block puts the chosen car on its centre spot, sends lower ids left and higher ids
        // right, and hides the button that would step past 1 or 4. An id outside 1 to 4 matches no
        // block, so nothing moves.
        if (StaticVariables.CarId == 1)
        {
            BackwardBtn.SetActive(false);
            FarwardBtn.SetActive(true);
            // Lerping from the current position closes a fixed fraction of what is left, so the
            // car slows as it nears the target.
            carone.transform.position = Vector3.Lerp(carone.transform.position, inside, Time.deltaTime * speed);
            secondcar.transform.position = Vector3.Lerp(secondcar.transform.position, outsideright, Time.deltaTime * speed);
            carthree.transform.position = Vector3.Lerp(carthree.transform.position, outsideright, Time.deltaTime * speed);
            carfour.transform.position = Vector3.Lerp(carfour.transform.position, outsideright, Time.deltaTime * speed);
        }
        if (StaticVariables.CarId == 2)
        {
            BackwardBtn.SetActive(true);
            FarwardBtn.SetActive(true);
            print("two");
            secondcar.transform.position = Vector3.Lerp(secondcar.transform.position, insidetwo, Time.deltaTime * speed);
            carone.transform.position = Vector3.Lerp(carone.transform.position, outsideleft, Time.deltaTime * speed);
            carthree.transform.position = Vector3.Lerp(carthree.transform.position, outsideright, Time.deltaTime * speed);
            carfour.transform.position = Vector3.Lerp(carfour.transform.position, outsideright, Time.deltaTime * speed);
        }
        if (StaticVariables.CarId == 3)
        {
            BackwardBtn.SetActive(true);
            FarwardBtn.SetActive(true);
            carone.transform.position = Vector3.Lerp(carone.transform.position, outsideleft, Time.deltaTime * speed);
            secondcar.transform.position = Vector3.Lerp(secondcar.transform.position, outsideleft, Time.deltaTime * speed);
            carthree.transform.position = Vector3.Lerp(carthree.transform.position, insidethree, Time.deltaTime * speed);
            carfour.transform.position = Vector3.Lerp(carfour.transform.position, outsideright, Time.deltaTime * speed);

        }
        if (StaticVariables.CarId == 4)
        {
            BackwardBtn.SetActive(true);
            FarwardBtn.SetActive(false);
            carone.transform.position = Vector3.Lerp(carone.transform.position, outsideleft, Time.deltaTime * speed);
            secondcar.transform.position = Vector3.Lerp(secondcar.transform.position, outsideleft, Time.deltaTime * speed);
            carthree.transform.position = Vector3.Lerp(carthree.transform.position, outsideleft, Time.deltaTime * speed);
            carfour.transform.position = Vector3.Lerp(carfour.transform.position, insidefour, Time.deltaTime * speed);

        }

    }

    /// <summary>
    /// The buttons only change the id while Update does the moving, and the range is kept only by
    /// hiding the buttons at the ends.
    /// </summary>
    public void BackwardPressed()
    {
        StaticVariables.CarId--;
    }

    public void FarwardPressed()
    {
        StaticVariables.CarId++;
    }



    public void Nextbutton()
    {
        Application.LoadLevel("LevelSelection");
    }

    public void previousScene()
    {

        Application.LoadLevel("MainMenuScene");
    }


}
