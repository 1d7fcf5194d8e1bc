/*
 * On each physics step, moves the object sideways from horizontal input, keeps its x position
 * within plus or minus edge, and orbits it by Speed degrees around the cylinder about the world x
 * axis.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public float Speed;
    public float sideSpeed;
    public float edge;

	public GameObject cylinder;
	
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
		float Horizontal = Input.GetAxis("Horizontal");
		
		Vector3 movement = new Vector3(Horizontal, 0.0f, 0.0f);
		
		this.transform.Translate(movement * sideSpeed * Time.deltaTime, Space.World);

        // Puts the object back just inside the edge; for example, with edge 3, an x of 3.2 becomes
        // 2.99.
        if (this.transform.position.x > edge)
        {
            this.transform.position = new Vector3(edge - .01f, this.transform.position.y, this.transform.position.z);
        }
        if (this.transform.position.x < -edge)
        {
            this.transform.position = new Vector3(-edge + .01f, this.transform.position.y, this.transform.position.z);
        }

        this.transform.RotateAround(cylinder.transform.position, Vector3.right, Speed);
    }
}
