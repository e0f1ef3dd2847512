/*
 * Each frame shows the selected vehicle's speed as km/h text and drives a slider from the same
 * speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedAndSlider : MonoBehaviour
{
    public Text Speed;
    public Slider sld;
    public GameObject[] Players;
    Rigidbody playerRigidbody;
    private void Start()
    {
        playerRigidbody = Players[PlayerPrefs.GetInt("SelectedVehicleIndex")].GetComponent<Rigidbody>();
    }
    private void Update()
    {
        if(Players[PlayerPrefs.GetInt("SelectedVehicleIndex")])
        { 
        // Velocity is in units per second, read as metres. Times 3.6 gives km/h, truncated, so 10
        // m/s shows "36 km/h".
        Speed.text = (int)(playerRigidbody.velocity.magnitude * 3.6f) + " km/h";
        sld.value = (playerRigidbody.velocity.magnitude * 6.6f);
        }
    }
}
