/*
 * Sets up the player's vehicle when the scene loads: it turns on the vehicle chosen in PlayerPrefs
 * and, for two game modes, moves it to a fixed start pose. ModeIndex 2 picks the pose from
 * LevelNumber. ModeIndex 4 also turns on a second environment and one race object, then picks the
 * pose from RacingNumber. Every other mode leaves the vehicle where the scene placed it.
 * Everything runs once in Awake, so the pose is in place before any Start method in the scene
 * runs.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour
{
    /// <summary>
    /// Vehicles indexed by the SelectedVehicleIndex pref; the array must be longer than that index
    /// or Awake throws an IndexOutOfRangeException.
    /// </summary>
    public GameObject[] Quad1;
    public GameObject[] level;
    /// <summary>
    /// Race objects indexed by RacingNumber minus one, so entry 0 belongs to race 1.
    /// </summary>
    public GameObject[] level2;
    public GameObject Env1;
    /// <summary>
    /// Turned on only in mode 4; nothing here turns it off for other modes.
    /// </summary>
    public GameObject Env2;
    private void Awake()
    {
        // Only the chosen vehicle is activated here; the others keep whatever active state the
        // scene gives them. A missing key reads as 0, as do the later reads that pass no default.
        Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex", 0)].SetActive(true);

        // A LevelNumber outside 1 to 15 matches no branch, and the vehicle keeps its scene
        // position.
        if (PlayerPrefs.GetInt("ModeIndex") == 2)
        {
            // Branches that set only a position keep the rotation from the scene; only some levels
            // also set a yaw.
            if (PlayerPrefs.GetInt("LevelNumber") == 1) { Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(450f, 25f, 375f); }
            else if (PlayerPrefs.GetInt("LevelNumber") == 2) { Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(450f, 25f, 375f); }
            else if (PlayerPrefs.GetInt("LevelNumber") == 3) { Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(640f, 25f, 450f); }
            else if (PlayerPrefs.GetInt("LevelNumber") == 4) { Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(605f, 25f, 450f); }
            else if (PlayerPrefs.GetInt("LevelNumber") == 5) 
            {
                Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(610f, 25f, 305f);
                // Euler(0, 210, 0) turns the vehicle 210 degrees about the vertical axis.
                Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.rotation = Quaternion.Euler(0f, 210f, 0f);



            }
            else if (PlayerPrefs.GetInt("LevelNumber") == 6) 
            {
                Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(400f, 25f, 475f);
                Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.rotation = Quaternion.Euler(0f, 270f, 0f);

            }
            else if (PlayerPrefs.GetInt("LevelNumber") == 7) 
            {
                Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(315f, 31f, 563f);
                Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.rotation = Quaternion.Euler(0f, 90f, 0f);

            }
            else if (PlayerPrefs.GetInt("LevelNumber") == 8) { Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(78f, 25f, 550f); }
            else if (PlayerPrefs.GetInt("LevelNumber") == 9) 
            {
                Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(78f, 25f, 550f);
                Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.rotation = Quaternion.Euler(0f, 180f, 0f);


            }
            else if (PlayerPrefs.GetInt("LevelNumber") == 10) 
            {
                Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(465f, 25f, 717f);
                Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.rotation = Quaternion.Euler(0f, 90f, 0f);

            }
            else if (PlayerPrefs.GetInt("LevelNumber") == 11) { Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(645f, 25f, 450f); }
            else if (PlayerPrefs.GetInt("LevelNumber") == 12) 
            {
                Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(450f, 25f, 490f);
                Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.rotation = Quaternion.Euler(0f, 270f, 0f);



            }
            else if (PlayerPrefs.GetInt("LevelNumber") == 13) 
            {
                Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(675f, 25f, 260f);
                Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.rotation = Quaternion.Euler(0f, 180f, 0f);

            }
            else if (PlayerPrefs.GetInt("LevelNumber") == 14) { Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(645f, 25f, 450f); }
            else if (PlayerPrefs.GetInt("LevelNumber") == 15) { Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(86f, 25f, 633f); }
        }
 
        else
        {
            // Mode 4 example: RacingNumber 3 turns on level2[2] and places the vehicle at (-25,
            // -8, -120) with yaw -253.
            if (PlayerPrefs.GetInt("ModeIndex") == 4)
            {
                Env2.SetActive(true);
                // RacingNumber must be at least 1. A missing key reads as 0, which gives index -1
                // and throws before any pose is set.
                level2[PlayerPrefs.GetInt("RacingNumber") - 1].SetActive(true);
                // A RacingNumber above 8 still activates its level2 entry, if the array has one,
                // but sets no pose.
                if (PlayerPrefs.GetInt("RacingNumber") == 1) 
                {
                    // Races 1, 2, 5 and 7 share this start pose.
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(128f, -3f, 129f);
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.rotation = Quaternion.Euler(0f, -75f, 0f);

                }
                else if (PlayerPrefs.GetInt("RacingNumber") == 2) 
                { 
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(128f, -3f, 129f);
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.rotation = Quaternion.Euler(0f, -75f, 0f);

                }
                else if (PlayerPrefs.GetInt("RacingNumber") == 3) 
                {
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(-25f, -8f, -120f);
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.rotation = Quaternion.Euler(0f, -253f, 0f);

                }
                else if (PlayerPrefs.GetInt("RacingNumber") == 4) 
                {
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(-25f, -8f, -120f);
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.rotation = Quaternion.Euler(0f, -253f, 0f);

                }
                else if (PlayerPrefs.GetInt("RacingNumber") == 5) 
                {
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(128f, -3f, 129f);
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.rotation = Quaternion.Euler(0f, -75f, 0f);

                }
                else if (PlayerPrefs.GetInt("RacingNumber") == 6) 
                {
                    // Race 8 uses the same yaw of -225 as race 6, but from a different position.
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(-68f, 11f, -57f);
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.rotation = Quaternion.Euler(0f, -225f, 0f);

                }
                else if (PlayerPrefs.GetInt("RacingNumber") == 7) 
                {
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(128f, -3f, 129f);
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.rotation = Quaternion.Euler(0f, -75f, 0f);

                }
                else if (PlayerPrefs.GetInt("RacingNumber") == 8) {
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.position = new Vector3(-53.0f, 0.5f, -98f);
                    Quad1[PlayerPrefs.GetInt("SelectedVehicleIndex")].transform.rotation = Quaternion.Euler(0f, -225f, 0f);
                }
                
            }
            



        }
       
    }

}
