/*
 * Spins the object 3 degrees about y each frame, so its speed follows the frame rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionJet : MonoBehaviour
{    
    void Update()
    {
        this.transform.Rotate(new Vector3(0, 3, 0));
    }
}
