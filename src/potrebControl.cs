using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Customer manager: the orders left for each pancake type, which the customers' genHav draw from
/// and the serving slots count. The pot flags are set by the serving slots once no orders are left.
/// </summary>
public class potrebControl : MonoBehaviour {
	/// <summary>
	/// Index 0 is unused; types 1 to 12 follow, so the list holds 13 entries.
	/// </summary>
	public List<int> potreb;
	public int pot0;
	public int pot1;
	public int pot2;
	public int pot3;
	public int pot4;
	public int pot5;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
