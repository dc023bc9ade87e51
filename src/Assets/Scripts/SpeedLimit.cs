using UnityEngine;

public class SpeedLimit : MonoBehaviour
{
    /// <summary>
    /// Unity serializes this public field, so Inspector values override 50.
    /// </summary>
    public int Limit = 50;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        
    }


}
