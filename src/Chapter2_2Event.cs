/*
 * Routes second-room button presses to EventManager and counts lit lamps. LampFlg and MemoFlg make
 * the lamp bulb and the umbrella-stand memo one-time events.
 */
using UnityEngine;

public class Chapter2_2Event : MonoBehaviour {

 private GameObject canvas;
 private EventManager eve;
 public int lampCount;

 private bool LampFlg = true;
    private bool MemoFlg = true;

	void Start()
	{
		canvas = GameObject.Find ("Canvas");
		eve = canvas.GetComponent<EventManager> ();
	}

	void Update () {
	
	}
	public void Push(string name)
	{
		switch(name)
		{
			//本棚
		case "BookShelfUp":
			eve.ObjectSetActive(name,true);
			break;
			//絵画
		case "PaintingUp":
			eve.SetTextMassage("風景画のようだ。");
			eve.ObjectSetActive(name,true);
			break;
			//ランプ１
		case "Lamp":
			if(LampFlg)
			{
				eve.ObjectSetActive("Lamp",false);
				eve.getItem("LightBulb1","電球を手に入れた。");
    			LampFlg = false;
			}
			break;
            //傘立て
		case"UmbrellaStandUp":
		    if(MemoFlg)
		    {
	           // Counts a hint each time the stand opens, until Memo clears MemoFlg.
	           GameDate.HintFlg ++;
               eve.ObjectSetActive("UmbrellaStand",false);
               eve.ObjectSetActive(name,true);
            }
            break;
		case"Photo":
            eve.getItem("Memo2","メモを手に入れた。");
            eve.ObjectSetActive(name,false);
			break;
		case "Memo":
		    if(MemoFlg)
		    {
			eve.ObjectSetActive("UmbrellaStandUp",false);
		    // After this the umbrella stand no longer opens.
		    MemoFlg = false;
		    }
			break;
	    		//戻る
		case"Back":
			eve.ObjectSetActive("UmbrellaStandUp",false);
			break;
			//棚の本
		case"Book":
			eve.SetTextMassage("色々なジャンルの本が並んでいる。");
			break;
		}
	}
    //ランプ１２共通
    public void LampCount()
    {
        lampCount ++;
        // LampEvent calls this when a bulb is fitted. The Key appears only when the count reaches
        // exactly 2, so a third call does nothing.
        if(lampCount == 2)
        {
            eve.SetTextMassage("チャリン");   
            eve.ObjectSetActive("Key",true);     
        }
    }
}
