/*
 * Each frame, turns this object by speed degrees around the axis object's position, about the
 * world x axis. When no axis is set, Start uses the cylinder of the child PlayerMove instead.
 */
using UnityEngine;

public class RotateAround : MonoBehaviour
{ 
    public float speed = 1f;
    public GameObject axis;
    void Start(){
        if(axis == null){
            if(GetComponentInChildren<PlayerMove>() != null){
                axis = GetComponentInChildren<PlayerMove>().cylinder;
            }
            else{
                Debug.LogError("Cylinder missing");
            }
        }
    }
    void Update()
    {
        transform.RotateAround(axis.transform.position, Vector3.right, speed);
    }
}
