/*
 * Each frame turns the object so its forward points against the camera object's forward and its up
 * follows the camera's up, keeping it parallel to the view plane.
 */
using UnityEngine;

public class Billboard : MonoBehaviour
{
    GameObject m_CObject;
    private void Start()
    {
        m_CObject=SingletonMonoBehaviour<GameData>.Instance.GetMainCameraObject();
    }
    private void Update()
    {
        Camera cam = Camera.main;
        transform.LookAt(
            transform.position + m_CObject.transform.rotation * Vector3.back,
            m_CObject.transform.rotation * Vector3.up * 270
        );
    }
}
