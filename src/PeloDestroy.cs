using UnityEngine;

public class PeloDestroy : MonoBehaviour {

    public PeloDestroy()
    {

    }
    /// <summary>
    /// Removes the whole GameObject, not only this component, at the end of the frame.
    /// </summary>
    public void SelfDestruction()
    {
        Destroy(this.gameObject);
    }
    void Start()
    {
        
    }
	// Update is called once per frame
	void Update () {
	
	}
}
