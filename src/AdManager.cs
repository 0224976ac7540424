/*
 * Keeps one persistent ad object that initializes Unity Ads, checks every frame whether an ad is
 * ready and reports that through OnUpdateShowable. Show checks readiness again, then plays an ad
 * with a result callback built by CreateAdCallBackHandler. That callback drops results that come
 * too soon after the last handled one. It treats an ad closed in under preventFastClose seconds as
 * failed before acting on the result.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
 
public class AdManager : MonoBehaviour
{
    /// <summary>
    /// Holds the first AdManager to wake; GetInstance returns it, or null before any Awake.
    /// </summary>
    static AdManager instance;
 
    //ここは読み込んで自分のIDを入れれば大丈夫です
    public const string gameId = "YOUR_GAME_ID";
 
    public bool canShow = false;
    float atFinish;

    public event Action OnUpdateShowable;

    private void Awake()
    {
        //複数生成しない
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
 
        //消えないように
        DontDestroyOnLoad(gameObject);
 
        Initialize();
    }
 
    void Initialize()
    {
        Advertisement.Initialize(gameId);
    }

    protected float preventFastClose = 3;
 
    /// <summary>
    /// 広告を表示させる
    /// </summary>
    public void Show(Action OnFinished, string zoneId = null)
    {
        UpdateShowable();

        // When no ad is ready, the call returns without invoking OnFinished, so the caller gets no
        // callback at all.
        if (!canShow)
        {
            return;
        }

        var options = new ShowOptions();
        options.resultCallback = CreateAdCallBackHandler(DateTime.Now, OnFinished);

        //呼び出す
        Advertisement.Show(zoneId, options);
    }

    void UpdateShowable()
    {
        canShow = Advertisement.IsReady();

        if(OnUpdateShowable != null)
        {
            OnUpdateShowable();
        }
    }

    void Update()
    {
        // Raises OnUpdateShowable every frame, not only when readiness changes.
        UpdateShowable();    
    }

    Action<ShowResult> CreateAdCallBackHandler(DateTime atVideoStart, Action OnFinished, Action OnSkipped = null, Action OnFailed = null)
    {
        OnSkipped = OnFinished;
        OnFailed = OnFailed ?? (() => { });

        Action<ShowResult> callHandler = result =>
        {
            // A result within one second of the last handled one is dropped; atFinish starts at 0,
            // so results in the first second of play are dropped too.
            if (Time.time < atFinish + 1)
            {
                return;
            }

            atFinish = Time.time;

            var finish = DateTime.Now;

            // Example: with preventFastClose at 3, a result 2.5 seconds after Show counts as
            // failed even if the ad reports Finished.
            if ((finish - atVideoStart).TotalSeconds < preventFastClose)
            {
                OnFailed();
                return;
            }

            switch (result)
            {
                case ShowResult.Finished:
                    OnFinished();
                    break;
                case ShowResult.Skipped:
                    OnSkipped();
                    break;
                case ShowResult.Failed:
                    OnFailed();
                    break;
            }
        };

        return callHandler;
    }

    public static AdManager GetInstance()
    {
        return instance;
    }
}
