using UnityEngine;

public class FlashEffect : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Destroys the flash object, so every flash is a fresh instance.
    /// </summary>
    public void OnEnd()
    {
        Destroy(gameObject);
    }
}
