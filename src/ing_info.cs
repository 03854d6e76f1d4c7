using UnityEngine;

/// <summary>
/// Stores the ingredient index, which cancel uses to refund stock.
/// </summary>
public class ing_info : MonoBehaviour {

	public int ind;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
