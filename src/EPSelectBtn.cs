/*
 * Shows an episode select button whose sprite and clickability follow one stage's progress.
 * Sprites are loaded once in Awake from the Resources folder chosen by Dir. Each frame UpdateState
 * reads the stage at index ID and acts only when its progress differs from the cached value. It
 * then swaps the sprite or hides the image, and enables the Button only when progress is above
 * Lock.
 */
using UnityEngine;
using UnityEngine.UI;

public class EPSelectBtn : MonoBehaviour
{
    public string Dir;
    public int ID;
    public bool IsResourcesLoaded;
    public const string ImagePath = "sprite/UI/EPSelect/Btn_";
    
    // 表示を更新するための状態
    public int progress;
    //プレハブからキャッシュしておくための配列
    public Sprite[] BtnSpriteArray;
    public Image BtnImage;

    // Use this for initialization
    void Awake()
    {
        IsResourcesLoaded = false;
        Init();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        UpdateState();
    }

    //初期化処理
    public void Init()
    {
        // -100 marks the button as not yet updated.
        progress = -100;

        BtnImage = gameObject.GetComponent<Image>();

        LoadResources();
    }

    //アニメーションに必要な画像素材を取得。
    public void LoadResources()
    {
        // リソース読み込みにはロードする時間がかかるので、あらかじめロードしておきます
        BtnSpriteArray = Resources.LoadAll<Sprite>(ImagePath + Dir);

        IsResourcesLoaded = true;
    }

    public void UpdateState()
    {
        StageData.ProgressTypes progress_now = GameManager.Stages()[ID].Progress;
        if ((int)progress_now != progress)
        {
            // progress is cached only when BtnImage exists, so a missing image makes the check
            // repeat every frame.
            if (BtnImage != null)
            {
                progress = (int)progress_now;
                if (progress >= 0)
                {
                    BtnImage.enabled = true;
                    // The progress value indexes the loaded sprites directly, so progress 2 uses
                    // BtnSpriteArray[2].
                    BtnImage.sprite = BtnSpriteArray[progress];
                }
                else
                {
                    BtnImage.enabled = false;
                }

                gameObject.GetComponent<Button>().enabled = (progress > (int)StageData.ProgressTypes.Lock);
            }
        }
    }
}
