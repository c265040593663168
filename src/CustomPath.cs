/*
 * Copies the world positions of pathObject's children, in child order, into paths at start, then
 * moves this object along that point list every frame through Spline.MoveOnPath.
 */
using UnityEngine;

public class CustomPath : MonoBehaviour
{

    public Vector3[] paths;
    float t = 0.0f;
    public GameObject pathObject;
    void Start()
    {
        paths = new Vector3[pathObject.transform.childCount];
        for (int i = 0; i < pathObject.transform.childCount; i++)
        {
            Debug.Log(pathObject.transform.GetChild(i).position);
            paths[i] = pathObject.transform.GetChild(i).position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // t is a field passed by reference, so whatever progress MoveOnPath writes into it carries
        // over to the next frame.
        transform.position = (Spline.MoveOnPath(paths, transform.position, ref t, 40f, 100f, EasingType.Linear, false, false));
    }
}
