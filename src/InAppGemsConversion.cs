using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds only a price label reference; Start and Update are empty.
/// </summary>
public class InAppGemsConversion : MonoBehaviour
{
    /// <summary>
    /// Assigned in the Inspector; nothing in this class sets or reads it.
    /// </summary>
    public Text price1;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
