using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no logic yet; CoinsText and NotRepeat are never used.
/// </summary>
public class UnityRewardComplete : MonoBehaviour
{
    public Text CoinsText;
    bool NotRepeat;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
 
    }
}
