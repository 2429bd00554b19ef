using UnityEngine;

/// <summary>
/// Sets this object's Rigidbody2D mass to 2 when space is pressed.
/// </summary>
public class LeftCube : MonoBehaviour
{
    public Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            // Replaces any reference assigned in the inspector with this object's own Rigidbody2D.
            rb = GetComponent<Rigidbody2D>();
            rb.mass = 2;
        }
        
    }
}
