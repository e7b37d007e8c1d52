using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class loadingscene : MonoBehaviour
{
    public GameObject adsi;
	// Use this for initialization
	void Start ()
    {
        // The ad spawns at 1 second and Gameplay loads at 3 seconds, whether or not the ad has
        // finished.
        Invoke("Ads", 1);
        Invoke("load", 3);
	}

    public void Ads()
    {
        Instantiate(adsi);
    }
    public void load ()
    {
        Application.LoadLevel("Gameplay");
    }
    // Update is called once per frame
    void Update ()
    {
		
	}


   
}
