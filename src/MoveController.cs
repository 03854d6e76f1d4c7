/*
 * Slides plate objects sideways with a generated legacy animation. showMe maps a plate name to a
 * fixed leftward offset, and any other name does nothing. moveSide passes that offset to moveAnim,
 * which builds a clip from the current position to the current position plus the offset and plays
 * it on the object's Animation component.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveController : MonoBehaviour {

	public int ScreenWidth=2573;
	public int ScreenHeight=1480;

	public static void showMe(GameObject go){

		if(go.name=="tarelka0"){
			moveSide(new Vector2(-1720,0),go);
		}
		if(go.name=="tarelka1"){
			moveSide(new Vector2(-1000,0),go);
		}
		if(go.name=="tarelka2"){
			moveSide(new Vector2(-1400,0),go);
		}
		if(go.name=="tarelka3"){
			moveSide(new Vector2(-2000,0),go);
		}
		if(go.name=="tarelka4"){
			moveSide(new Vector2(-2300,0),go);
		}
		if(go.name=="tarelka5"){
			moveSide(new Vector2(-700,0),go);
		}
		if(go.name=="tarelka_rand"){
			moveSide(new Vector2(-2500,0),go);
		}
	}
	
	public static void  moveSide (Vector2 movingVector2, GameObject panel)
	{
		moveAnim(movingVector2, panel);
	}
	static void moveAnim(Vector2 movVector2, GameObject panel){
		// A move requested while one is playing is dropped. The old moveSide clip is removed so
		// the new one can be added under the same name.
		if(panel.GetComponent<Animation>().isPlaying){return;}
		if(panel.GetComponent<Animation>().GetClip("moveSide")!=null){panel.GetComponent<Animation>().RemoveClip("moveSide");}
		/***********Получить последнюю позицию*************/		
		Vector2 currPos = panel.GetComponent<RectTransform>().anchoredPosition;
		float[] currCoord = new float[2]{currPos.x, currPos.y};
		float[] movingCoord = new float[2]{movVector2.x, movVector2.y};
		/***********Сформировать новую позицию***********/
		AnimationCurve[] curve = new AnimationCurve[2];
		for (int i=0; i<curve.Length; i++){
			// Each axis overshoots by 1/25 of the offset at 0.6 s, comes back short by 1/50 at 0.8
			// s and settles at 1.4 s. From x 0 with an offset of -2500 that gives -2600, then
			// -2450, then -2500; a 0 offset keeps y still.
			curve[i]= AnimationCurve.Linear(0, currCoord[i], 0.6f, currCoord[i] + movingCoord[i] + movingCoord[i]/25);
			curve[i].AddKey(0.8f, currCoord[i] + movingCoord[i]-(movingCoord[i]/50));
			curve[i].AddKey(1.4f, currCoord[i] + movingCoord[i]);
		}
		AnimationClip clipAnim = new AnimationClip();{
			clipAnim.SetCurve(string.Empty, typeof(Transform), "localPosition.x", curve[0]);
			clipAnim.SetCurve(string.Empty, typeof(Transform), "localPosition.y", curve[1]);
		}
		panel.GetComponent<Animation>().AddClip(clipAnim, "moveSide");
		panel.GetComponent<Animation>().Play("moveSide");
	}
	
}
