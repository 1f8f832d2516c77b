using UnityEngine;

public class Points : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector; null if left unassigned.
    /// </summary>
    public GameObject pt1;
    public GameObject pt2;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
