/*
 * Holds three ints for each of six slots, 0 to 5. Create.click picks the slot whose tovar equals
 * its recipe number with the highest priority and writes 3 to that slot's zadacha.
 */
using UnityEngine;

public class allPotrebitelControl : MonoBehaviour {
	public int priority0;
	public int tovar0;
	public int zadacha0;
	public int priority1;
	public int tovar1;
	public int zadacha1;
	public int priority2;
	public int tovar2;
	public int zadacha2;
	public int priority3;
	public int tovar3;
	public int zadacha3;
	public int priority4;
	public int tovar4;
	public int zadacha4;
	public int priority5;
	public int tovar5;
	public int zadacha5;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
