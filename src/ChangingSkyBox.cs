/*
 * Picks a random skybox at scene start. It shows the rain objects for the first material, hides
 * them for the second and leaves them as set for any other.
 */
using UnityEngine;

public class ChangingSkyBox : MonoBehaviour {
    public Material[] Cloudy;
    public GameObject[] Rain;

	// Use this for initialization
	void Start () {
        int ran = Random.Range(0, Cloudy.Length);
        RenderSettings.skybox = Cloudy[ran];

        if(ran==0)
        {
            for (int i = 0; i < Rain.Length; i++)
            {
                Rain[i].SetActive(true);
            }
        }else if (ran == 1)
        {
            for (int i = 0; i < Rain.Length; i++)
            {
                Rain[i].SetActive(false);
            }

        }



	}
	

}
