/*
 * Builds the chapter-select list and its badges from the static progress flags in GameDate. Start
 * loads two badge sprites, finds the Canvas and its descendant "Content", then calls
 * setSelectButton and test in that order. setSelectButton moves each unlocked chapter entry and
 * subtitle under Content. test then gives each of ten badge objects in obj a clear sprite, a new
 * sprite, or hides it. Both methods read GameDate only, so calling them again after the flags
 * change re-applies the same rules.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// チャプターの管理
/// </summary>
public class ChapterControl : MonoBehaviour {

    /// <summary>
    /// Root for every name lookup in this class; set once in Start by finding the object named
    /// "Canvas".
    /// </summary>
    private GameObject canvas;
    private EventManager eve;

    /// <summary>
    /// Although public, Start overwrites it with the Canvas descendant named "Content", so any
    /// Inspector value is replaced.
    /// </summary>
    public GameObject Content;

    // ビックリマーク
    public GameObject[] obj;


    /// <summary>
    /// Resources paths and the sprites loaded from them in Start; test assigns these sprites, so
    /// they must be loaded before test runs.
    /// </summary>
    string NewPath;
    Sprite NewSprite;
    string ClearPath;
    Sprite ClearSprite;

	// Use this for initialization
	void Start ()
    {
        // Paths are relative to a Resources folder and omit the file extension; Resources.Load
        // returns null if nothing matches, leaving the badge Image without a sprite.
        NewPath = "novel/data/images/image/chapter/chapter_new";
        ClearPath = "novel/data/images/image/chapter/chapter_clear";
        NewSprite = Resources.Load<Sprite>(NewPath);
        ClearSprite = Resources.Load<Sprite>(ClearPath);

        // GameObject.Find only finds active objects; if none is named "Canvas", the GetComponent
        // call on the next line throws.
        canvas = GameObject.Find("Canvas");
        eve = canvas.GetComponent<EventManager>();

        Content = common.Unit.FindGameObject(canvas.transform, "Content");

        // setSelectButton runs before test.
        setSelectButton();

        test();
    }

    void Update ()
    {

	}

    /// <summary>
    /// Each block checks one GameDate flag and, if it is true, reparents named objects under
    /// Content; entries whose flag is false stay where they are. Entries ending in _2, plus
    /// "subTitle" and "Chapter", all depend on Chapter5_1_Clear rather than on their own chapter's
    /// flag.
    /// </summary>
    public void setSelectButton()
    {
        Debug.Log(GameDate.Chapter3_2_Clear);

        Debug.Log(GameDate.Chapter5_2_Clear);


        // This local hides the obj array field for the rest of this method.
        GameObject obj;
        if (GameDate.Chapter5_1_Clear)
        {
            obj = common.Unit.FindGameObject(canvas.transform, "Chapter1_2");
            common.Unit.SetParent(Content, obj);
        }

        // チャプター1-1
        if ( GameDate.Chapter1_1_Clear )
        { 
            obj = common.Unit.FindGameObject(canvas.transform, "subTitle2");
            common.Unit.SetParent(Content, obj);
            obj = common.Unit.FindGameObject(canvas.transform, "Chapter2_1");
            common.Unit.SetParent(Content, obj);
        }

        if(GameDate.Chapter5_1_Clear)
        {
            obj = common.Unit.FindGameObject(canvas.transform, "Chapter2_2");
            common.Unit.SetParent(Content, obj);
        }


        // チャプター2-1
        if (GameDate.Chapter2_1_Clear)
        {
            obj = common.Unit.FindGameObject(canvas.transform, "subTitle3");
            common.Unit.SetParent(Content, obj);
            obj = common.Unit.FindGameObject(canvas.transform, "Chapter3_1");
            common.Unit.SetParent(Content, obj);
        }

        if(GameDate.Chapter5_1_Clear)
        {
            obj = common.Unit.FindGameObject(canvas.transform, "Chapter3_2");
            common.Unit.SetParent(Content, obj);
        }



        // チャプター3-1
        if (GameDate.Chapter3_1_Clear)
        {
            obj = common.Unit.FindGameObject(canvas.transform, "subTitle4");
            common.Unit.SetParent(Content, obj);
            obj = common.Unit.FindGameObject(canvas.transform, "Chapter4_1");
            common.Unit.SetParent(Content, obj);
        }

        if (GameDate.Chapter5_1_Clear)
        {
            obj = common.Unit.FindGameObject(canvas.transform, "Chapter4_2");
            common.Unit.SetParent(Content, obj);
        }


        // チャプター4-1
        if (GameDate.Chapter4_1_Clear)
        {
            obj = common.Unit.FindGameObject(canvas.transform, "subTitle5");
            common.Unit.SetParent(Content, obj);
            obj = common.Unit.FindGameObject(canvas.transform, "Chapter5_1");
            common.Unit.SetParent(Content, obj);
        }

        if (GameDate.Chapter5_1_Clear)
        {
            obj = common.Unit.FindGameObject(canvas.transform, "Chapter5_2");
            common.Unit.SetParent(Content, obj);
        }



        // チャプター5_2
        if (GameDate.Chapter5_1_Clear)
        {
            obj = common.Unit.FindGameObject(canvas.transform, "subTitle");
            common.Unit.SetParent(Content, obj);
            obj = common.Unit.FindGameObject(canvas.transform, "Chapter");
            common.Unit.SetParent(Content, obj);
        }


    }

    // ビックリマーク取り付け
    public void test()
    {
        // Per chapter: Clear wins and shows the clear sprite. Otherwise, a New_Clear flag of false
        // shows the new sprite. Otherwise the badge is hidden. Example: Chapter1_1_Clear false and
        // Chapter1_1_New_Clear true hides obj[0].
        if (GameDate.Chapter1_1_Clear)
        {
            obj[0].GetComponent<Image>().sprite = ClearSprite;
            obj[0].SetActive(true);
        }else if (GameDate.Chapter1_1_New_Clear == false)
        {
            obj[0].GetComponent<Image>().sprite = NewSprite;
            obj[0].SetActive(true);
        }
        else
        {
            // Hiding only deactivates the object; its current sprite is left unchanged.
            obj[0].SetActive(false);
        }

        if (GameDate.Chapter1_2_Clear)
        {
            obj[1].GetComponent<Image>().sprite = ClearSprite;
            obj[1].SetActive(true);
        }
        else if (GameDate.Chapter1_2_New_Clear == false)
        {
            obj[1].GetComponent<Image>().sprite = NewSprite;
            obj[1].SetActive(true);
        }
        else
        {
            obj[1].SetActive(false);
        }

        if (GameDate.Chapter2_1_Clear)
        {
            obj[2].GetComponent<Image>().sprite = ClearSprite;
            obj[2].SetActive(true);
        }
        else if (GameDate.Chapter2_1_New_Clear == false)
        {
            obj[2].GetComponent<Image>().sprite = NewSprite;
            obj[2].SetActive(true);
        }
        else
        {
            obj[2].SetActive(false);
        }

        if (GameDate.Chapter2_2_Clear)
        {
            obj[3].GetComponent<Image>().sprite = ClearSprite;
            obj[3].SetActive(true);
        }
        else if (GameDate.Chapter2_2_New_Clear == false)
        {
            obj[3].GetComponent<Image>().sprite = NewSprite;
            obj[3].SetActive(true);
        }
        else
        {
            obj[3].SetActive(false);
        }

        if (GameDate.Chapter3_1_Clear)
        {
            obj[4].GetComponent<Image>().sprite = ClearSprite;
            obj[4].SetActive(true);
        }
        else if (GameDate.Chapter3_1_New_Clear == false)
        {
            obj[4].GetComponent<Image>().sprite = NewSprite;
            obj[4].SetActive(true);
        }
        else
        {
            obj[4].SetActive(false);
        }

        if (GameDate.Chapter3_2_Clear)
        {
            obj[5].GetComponent<Image>().sprite = ClearSprite;
            obj[5].SetActive(true);
        }
        else if (GameDate.Chapter3_2_New_Clear == false)
        {
            obj[5].GetComponent<Image>().sprite = NewSprite;
            obj[5].SetActive(true);
        }
        else
        {
            obj[5].SetActive(false);
        }

        if (GameDate.Chapter4_1_Clear)
        {
            obj[6].GetComponent<Image>().sprite = ClearSprite;
            obj[6].SetActive(true);
        }
        else if (GameDate.Chapter4_1_New_Clear == false)
        {
            obj[6].GetComponent<Image>().sprite = NewSprite;
            obj[6].SetActive(true);
        }
        else
        {
            obj[6].SetActive(false);
        }

        if (GameDate.Chapter4_2_Clear)
        {
            obj[7].GetComponent<Image>().sprite = ClearSprite;
            obj[7].SetActive(true);
        }
        else if (GameDate.Chapter4_2_New_Clear == false)
        {
            obj[7].GetComponent<Image>().sprite = NewSprite;
            obj[7].SetActive(true);
        }
        else
        {
            obj[7].SetActive(false);
        }

        if (GameDate.Chapter5_1_Clear)
        {
            obj[8].GetComponent<Image>().sprite = ClearSprite;
            obj[8].SetActive(true);
        }
        else if (GameDate.Chapter5_1_New_Clear == false)
        {
            obj[8].GetComponent<Image>().sprite = NewSprite;
            obj[8].SetActive(true);
        }
        else
        {
            obj[8].SetActive(false);
        }

        // Last of the ten identical checks, for 5-2 at index 9; adding a chapter means adding
        // another block and another obj element.
        if (GameDate.Chapter5_2_Clear)
        {
            obj[9].GetComponent<Image>().sprite = ClearSprite;
            obj[9].SetActive(true);
        }
        else if (GameDate.Chapter5_2_New_Clear == false)
        {
            obj[9].GetComponent<Image>().sprite = NewSprite;
            obj[9].SetActive(true);
        }
        else
        {
            obj[9].SetActive(false);
        }


    }
}
