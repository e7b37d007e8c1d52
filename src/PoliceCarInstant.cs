/*
 * Spawns pursuers as the stored crimeRate rises through three bands: above 0.15 up to 0.3, above
 * 0.3 up to 0.6 and above 0.6 up to 1. On entering a band it spawns humans at pos4 to pos6 and
 * police cars at pos1 and pos2. humanCount and policeCount record the band last spawned for, so
 * spawning repeats only when the rate enters a different band, including a move back down. Before
 * placing cars it casts a ray down from the object named Body and shifts the cars when that ray
 * hits a building, wall or vehicle. On destroy it clears crimeRate and GameCoins.
 */
using UnityEngine;

public class PoliceCarInstant : MonoBehaviour
{
    //Variables
    //cars
    public GameObject policeCar;
    public GameObject pos1;
    public GameObject pos2;
    public GameObject pos3;
    public GameObject pos4;
    public GameObject pos5;
    public GameObject pos6;
    public GameObject hum1;
    public GameObject hum2;
    public bool CanCreatepolice;
    public int policeCount;
    public int humanCount;
    public RaycastHit rays;
    public RaycastHit hit1;
    public RaycastHit hit2;
    public bool check;
    public bool humCheck1;
    public bool humCheck2;

    public GameObject detect;
    public GameObject car1;
    public GameObject car2;
    //humans
    public GameObject human1;
    public GameObject human2;
    public GameObject human3;
    public GameObject humDetect1;
    public GameObject humDetect2;
    public bool play;

    // Use this for initialization
    void Start()
    {
        // detect, the object named Body, is where the car-placement ray starts.
        detect = GameObject.Find("Body");
        humDetect1 = GameObject.FindWithTag("neck_c");
        humDetect2 = GameObject.FindWithTag("neck_f");

    }

    // Update is called once per frame
    void Update()
    {
            // Example: at crimeRate 0.2 this passes once, sets humanCount to 1 and spawns two
            // humans. Later frames skip it until another band changes humanCount, so 0.2 to 0.4
            // and back to 0.2 spawns this pair again.
            if (PlayerPrefs.GetFloat("crimeRate") > 0.15f && PlayerPrefs.GetFloat("crimeRate") <= 0.3f && humanCount != 1)
            {
                humanCount = 1;

                // Earlier spawns stay in the scene; human1 and human2 hold only the newest
                // instances.
                human1 = Instantiate(hum1, pos4.transform.position, pos4.transform.rotation);
                human2 = Instantiate(hum2, pos5.transform.position, pos5.transform.rotation);

            }


            if (PlayerPrefs.GetFloat("crimeRate") > 0.3f && PlayerPrefs.GetFloat("crimeRate") <= 0.6f && humanCount != 2)
            {
                humanCount = 2;

                human1 = Instantiate(hum1, pos4.transform.position, pos4.transform.rotation);
                human2 = Instantiate(hum2, pos5.transform.position, pos5.transform.rotation);

            }
            if (PlayerPrefs.GetFloat("crimeRate") > 0.6f && PlayerPrefs.GetFloat("crimeRate") <= 1f && humanCount != 3)
            {
                humanCount = 3;

                human1 = Instantiate(hum1, pos4.transform.position, pos4.transform.rotation);
                human2 = Instantiate(hum2, pos5.transform.position, pos5.transform.rotation);
                // The third human reuses the hum1 prefab, placed at pos6.
                human3 = Instantiate(hum1, pos6.transform.position, pos6.transform.rotation);

            }


          

 


            if (PlayerPrefs.GetFloat("crimeRate") > 0.15f && PlayerPrefs.GetFloat("crimeRate") <= 0.3f && policeCount != 1)
            {

                // The ray follows Body's local down for up to 15 units; check records whether
                // anything was hit and rays holds the hit.
                Vector3 down = detect.transform.TransformDirection(Vector3.down);
                check = Physics.Raycast(detect.transform.position, down, out rays, 15f);
                policeCount = 1;

                car1 = Instantiate(policeCar, pos1.transform.position, pos1.transform.rotation);
         

                // check is tested first, so rays.transform is read only after a hit. Example: a
                // hit tagged wall moves the new car 15 units along world +x from pos1; no hit or
                // another tag leaves it at pos1.
                if (check && (rays.transform.tag == "building" || rays.transform.tag == "wall" || rays.transform.tag == "StationaryVehicle" || rays.transform.tag == "MovingVehicle"))
                {
                    car1.transform.position = car1.transform.position + Vector3.right * 15f;
                }

            }

            if (PlayerPrefs.GetFloat("crimeRate") > 0.3f && PlayerPrefs.GetFloat("crimeRate") <= 0.6f && policeCount != 2)
            {

                Vector3 down = detect.transform.TransformDirection(Vector3.down);
                check = Physics.Raycast(detect.transform.position, down, out rays, 15f);
                policeCount = 2;

                car1 = Instantiate(policeCar, pos1.transform.position, pos1.transform.rotation);
           

                if (check && (rays.transform.tag == "building" || rays.transform.tag == "wall" || rays.transform.tag == "StationaryVehicle" || rays.transform.tag == "MovingVehicle"))
                {
                    car1.transform.position = car1.transform.position + Vector3.right * 15f;
                }
            }
            if (PlayerPrefs.GetFloat("crimeRate") > 0.6f && PlayerPrefs.GetFloat("crimeRate") <= 1f && policeCount != 3)
            {
                Vector3 down = detect.transform.TransformDirection(Vector3.down);
                check = Physics.Raycast(detect.transform.position, down, out rays, 15f);
                policeCount = 3;
                car1 = Instantiate(policeCar, pos1.transform.position, pos1.transform.rotation);
                // The top band adds a second car at pos2, and a matching hit shifts both cars.
                car2 = Instantiate(policeCar, pos2.transform.position, pos2.transform.rotation);




                if (check && (rays.transform.tag == "building" || rays.transform.tag == "wall" || rays.transform.tag == "StationaryVehicle" || rays.transform.tag == "MovingVehicle"))
                {
                    car1.transform.position = car1.transform.position + Vector3.right * 15f;

                    car2.transform.position = car2.transform.position + Vector3.right * 15f;


                }

            }



        

    }
    public void Deactive()
    {
        play = true;


    }
    private void onApplicationQuit()
    {
     
        PlayerPrefs.SetFloat("crimeRate", 0);
        PlayerPrefs.SetInt("GameCoins", 0);
    }
    /// <summary>
    /// Restart and Home in InGameUIScript bank GameCoins before loading a scene, which destroys
    /// this object and zeroes both values here. The next session then starts with no crime and no
    /// session coins.
    /// </summary>
    private void OnDestroy()
    {
        PlayerPrefs.SetFloat("crimeRate", 0);
        PlayerPrefs.SetInt("GameCoins", 0);
       
    }

}
