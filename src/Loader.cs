/*
 * Startup loader. Start plays the music, then through a coroutine runs a first-launch language
 * setup and three ordered loading steps, updating progress and raising OnUpdateProgress after each
 * step. NextScene acts only once every step has run; it raises OnNextScene and schedules the load
 * of the main scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loader : MonoBehaviour
{
    public AudioClip bgm;

    [HideInInspector] public int progress;
    int maxProcessCount;
    int processCount;

    FileManager fileManager;
    bool isLoaded = false;


    public event Action OnUpdateProgress;
    public event Action OnNextScene;

    void Add(int a, int b)
    {

    }

    public void Start()
    {
        AudioManager.GetInstance().PlayBGM(bgm);
        Action action = () =>
        {
            //언어 설정.
            if (PlayerPrefs.GetInt("SetSystemLanguage", 0) == 0)
            {
                LanguageSetting.UseDeviceLanguage();
                PlayerPrefs.SetInt("SetSystemLanguage", 1);
            }
            Action[] processList = new Action[]
            {
                ()=>
                {
                    Application.targetFrameRate = 100;
                },
                ()=>
                {
                    fileManager = FileManager.GetInstance();
                },
                ()=>
                {
                    // Needs the FileManager fetched by the previous step, so the order of the
                    // array matters.
                    Player.SetInstance(fileManager.Load());
                    fileManager.StartAutoSaver(true);
                }
            };
            maxProcessCount = processList.Length;
            processCount = 0;
            for (int i = 0; i < maxProcessCount; i++)
            {
                var process = processList[i];
                process();
                ++processCount;
                Debug.Log("PrcessEnd" + processCount);
                // With three steps this gives 33, 66 and then exactly 100, which LoaderView tests
                // for.
                progress = (int)((float)processCount / maxProcessCount * 100);
                if (OnUpdateProgress != null)
                    OnUpdateProgress();
            }
        };
        StartCoroutine(action.After(0));
    }

    public void NextScene() {
        if (processCount < maxProcessCount) return;
        if (isLoaded) return;
        Debug.Log("Next Scene" + processCount + "/" + maxProcessCount);

        if (OnNextScene != null)
            OnNextScene();

        Action action = () => {
            // NextScene can schedule this more than once before it runs; the flag limits LoadScene
            // to a single call.
            if (isLoaded) return;
            isLoaded = true;
            SceneManager.LoadScene("Main Scene");
        };
        StartCoroutine(action.After(1f));
    }
}
