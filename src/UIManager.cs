using UnityEngine;
using System.Collections.Generic; // List

public class UIManager : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
