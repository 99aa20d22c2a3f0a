/*
 * Runs a four-slot color puzzle. ColorEvent cycles one slot and redraws its button, and Answer
 * joins the slots into a digit string and checks it against correctNumber. Solving the puzzle
 * turns colorEvent off, which changes how Push answers the box buttons, and grants LightBulb2. All
 * methods rely on the EventManager that Start looks up.
 */
using UnityEngine;

public class BookShelfEvent : MonoBehaviour {

 private GameObject canvas;
 private EventManager eve;

 /// <summary>
 /// Each entry indexes spriteName, so values stay within Min..Max.
 /// </summary>
 public int[] color = new int[4];//色の数値 0が緑 1が赤 2が青 3が黄 
 private string[] spriteName = new string[] { "mp2_cp2_green", 
 "mp2_cp2_red", "mp2_cp2_blue", "mp2_cp2_yellow" };

 private int Max = 3;
 private int Min = 0; 

 public string correctNumber = "1234";//解答用番号

 private bool colorEvent = true;//色の配置变更イベントのオンオフ

 void Start()
 {
  canvas = GameObject.Find ("Canvas");
  eve= canvas.GetComponent<EventManager> ();
 }

 void Update()
 {
 }

	public void Push(string name)
	{
		switch(name)
		{
		//本棚を見る
		case "Event":
			if (colorEvent) {
				eve.ObjectSetActive("ColorEvent",true);//色変更イベント
			}
			break;
		case"Box":
			eve.ObjectSetActive("ColorBox",true);//箱イベント
			break;
			//箱の細かいの
		case"ColorBoxTop"://箱上部
			if (colorEvent) {
				eve.ObjectSetActive("ColorEvent",true);
			}else{
				eve.SetTextMassage("中には何も入っていない。");
			}
			break;
        case "ColorBoxBottom"://箱下部
            if(colorEvent){
                eve.SetTextMassage("数字とアルファベットが書かれている。");
                eve.ObjectSetActive("BoxHint",true);
            }else{
                eve.SetTextMassage("中には何も入っていない。");
            }
			break;
			//戻る開いたら戻る
		case "Back":
			eve.ObjectSetActive("BookShelfUp",false);
			break;
			//UIのシステム
		case "ColorBox":
			eve.ObjectSetActive(name,false);
			break;
		case "ColorEvent":
			eve.ObjectSetActive(name,false);
			break;
        case "BoxHint":
            eve.ObjectSetActive(name, false);
            break;
	}
 }

 public void ColorEvent(int num)
 {
  SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("se_10_stapler");
  color[num]++;

  // Wraps past Max: 3 becomes 4 and resets to 0, which keeps the spriteName lookup in range.
  if(color[num] > Max)
  { 
   color[num] = Min;
  }
  ChangeColor (num);
 }
 
 public void ChangeColor(int num)
 {
  GameObject target;
 
  target= common.Unit.FindGameObject(canvas.transform,"button"+num);

  eve.ChangeImageSprite (target, spriteName [color [num]]);
 }
 public void Answer()
 {
  // Slots {0,2,1,3} give "0213", one digit per slot.
  string key = color [0].ToString () +color [1].ToString () +color[2].ToString ()+color[3].ToString ();

  if (correctNumber == key) {
   // Once false, the color event no longer opens and the box reports that it is empty.
   colorEvent = false;
   eve.ObjectSetActive ("ColorEvent", false);
   GameObject box = common.Unit.FindGameObject (canvas.transform, "ColorBox");
   eve.ChangeImageSprite (box, "mp2_cp2_box2");
   eve.getItem ("LightBulb2","電球を手に入れた。");
  }
 }
}
