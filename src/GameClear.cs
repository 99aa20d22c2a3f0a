/*
 * Handles the buttons on the clear screen. Push shares a fixed message to a chosen social service,
 * opens a store page, or fades to another scene. YesNoWindou and YesNo form a two-step
 * confirmation: YesNoWindou shows the OneCushion panel and remembers the target, and YesNo then
 * loads it or hides the panel again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameClear : MonoBehaviour
{

    public GameObject 
        obj, 
        test;

    EventManager eve;

    GameObject canvas;


    string nextScene;//ウィンドウ用遷移先保持用


    void Start()
    {
        canvas = GameObject.Find("Canvas");
        // Needs a GameObject named Canvas that carries an EventManager, because the confirmation
        // methods show and hide the OneCushion panel through eve.
        eve = canvas.GetComponent<EventManager>();
    }

    void Update()
    {
    }

    public void Push(string num)
    {
        string word = "記憶をなくした「ボク」と謎に包まれた「カノジョ」の物語。ドラマティック脱出ADV「忘却の館」Google playにて配信中!　#忘却の館　";

        switch (num)
        {
            case "line":
                SocialConnector.PostMessage(SocialConnector.ServiceType.Line, word, "http://game-studio.example/t-boukyaku");
                break;
            case "twitter":
                SocialConnector.PostMessage(SocialConnector.ServiceType.Twitter, word, "http://game-studio.example/t-boukyaku");
                break;
            case "facebook":
                SocialConnector.PostMessage(SocialConnector.ServiceType.Facebook, word, "http://game-studio.example/t-boukyaku");
                break;
            case "title":
                FadeManager.Instance.LoadLevel("Title", 0.3f, true);
                break;
            case "select":
                FadeManager.Instance.LoadLevel("Select", 0.3f, true);
                break;
            case "continue":
                // Passes the active scene's own name, so the same scene is loaded again.
                FadeManager.Instance.LoadLevel(SceneManager.GetActiveScene().name, 0.3f, true);
                break;
            case "review":
                Application.OpenURL("market://play.google.com/store/apps/developer?id=ExampleGameStudio");
                break;



        }
    }

    public void YesNoWindou(string name)
    {
        eve.ObjectSetActive("OneCushion", true);
        // YesNo acts only on "select" and "title". If YesNo(true) runs before this call, or after
        // it was given any other name, nothing loads and the panel stays open.
        nextScene = name;
    }
    public void YesNo(bool flg)
    {
        if (flg)
        {
            switch (nextScene)
            {

                case "select":
                    FadeManager.Instance.LoadLevel("Select", 0.3f, true);
                    break;
                case "title":
                    FadeManager.Instance.LoadLevel("Title", 0.3f, true);
                    break;

            }
        }
        else eve.ObjectSetActive("OneCushion", false);
    }


}
