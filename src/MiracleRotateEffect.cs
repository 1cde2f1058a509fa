using UnityEngine;

public class MiracleRotateEffect : MonoBehaviour
{
    private Vector3 angle;
    // Start is called before the first frame update
    void Start()
    {
        angle = this.transform.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        // Spins 500 degrees per second about z, for example 5 degrees over a 0.01 s frame; x and y
        // keep the values read in Start.
        angle.z += Time.deltaTime * 500;
        this.transform.eulerAngles = angle;
    }
}
