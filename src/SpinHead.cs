using UnityEngine;

public class SpinHead : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Wheel segment colliders must be named by their integer reward, since any other name
        // makes int.Parse throw.
        Spin.COUNT = int.Parse(col.name);
    }
}
