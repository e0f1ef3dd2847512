using UnityEngine;

/// <summary>
/// Has no logic yet; NotRepeat is never read or written.
/// </summary>
public class UnityRewardCoins : MonoBehaviour
{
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
