/*
 * Runs a horizontal paged panel with two indicator dots. On start it measures the spacing of the
 * first two images and picks a page from the saved unlock value, which Update then eases MainPanel
 * toward. Once a drag begins, Update instead finds the image nearest a point beside Center, snaps
 * to it after release and lights the matching dot.
 */
using UnityEngine;
using UnityEngine.UI;

public class MGSliderController : MonoBehaviour {

    public Image[] Images;
    public float[] Distance;
    public bool Dragging;
    public bool right;

    public RectTransform MainPanel;
    public RectTransform Center;

    /// <summary>
    /// Spacing between neighbouring images, taken from the first two; page n sits at x = -n *
    /// ImgDistance, e.g. page 1 with a spacing of 800 targets -800.
    /// </summary>
    private int ImgDistance;
    public int minImgNum;
    public int ScrollSpeed;

    public Image FirstDotImage;
    public Image SecondDotImage;
    public Sprite OnImageDot;
    public Sprite offImageDot;
    public bool OneTime;

    // Use this for initialization
    void Start()
    {
        // Sized to match Images so ObjectMove can index both in step; Start needs at least two
        // Images because index 1 is read.
        Distance = new float[Images.Length];

        //Get The Distance Between the images
        ImgDistance = (int)Mathf.Abs(Images[1].GetComponent<RectTransform>().anchoredPosition.x - Images[0].GetComponent<RectTransform>().anchoredPosition.x);
        LevelPanelStartSetting();
    }

    public void LevelPanelStartSetting()
    {
        // A missing key reads 0, giving page 0. Levels 11-20 map to page 1.
        if (PlayerPrefs.GetInt("MGLevelUnlock") <= 10)
        {
            OneTime = true;
            minImgNum = 0;
        }
        // Values above 20 match neither test, so minImgNum and OneTime keep their Inspector
        // values.
        if (PlayerPrefs.GetInt("MGLevelUnlock") > 10 && PlayerPrefs.GetInt("MGLevelUnlock") <= 20)
        {
            minImgNum = 1;
            OneTime = true;
        }

        if (minImgNum == 0)
        {
            FirstDotImage.sprite = OnImageDot;
            SecondDotImage.sprite = offImageDot;
        }
        else if (minImgNum == 1)
        {
            FirstDotImage.sprite = offImageDot;
            SecondDotImage.sprite = OnImageDot;
        }

    }

    // Update is called once per frame
    void Update ()
    {
        if (OneTime)
        {
            LerpToCenter(minImgNum * -ImgDistance);
        }
        else
        {
            ObjectMove(Images);
        }
    }

    void LerpToCenter(int pos)
    {
        // Using t = deltaTime * ScrollSpeed gives an ease-out: at 60 fps with ScrollSpeed 10, each
        // frame covers about a sixth of the remaining gap.
        float newX = Mathf.Lerp(MainPanel.anchoredPosition.x, pos, Time.deltaTime * ScrollSpeed);
        Vector2 newposition = new Vector2(newX, MainPanel.anchoredPosition.y);

        MainPanel.anchoredPosition = newposition;
    }
    
    public void GunSelectbuttonFnc()
    {
    }

    public void StartDrag()
    {
        Dragging = true;
        // Hands Update over to ObjectMove; only LevelPanelStartSetting sets OneTime back to true.
        OneTime = false;
    }

    public void EndDrag()
    {
        Dragging = false;
    }

    public void ObjectMove(Image[] myObject)
    {
        for (int i = 0; i < myObject.Length; ++i)
        {
            if (Dragging == false)
            {
                // The reference point sits 75 units left of Center when right is set, else 75
                // units right; while dragging, the old distances are kept.
                if (right == true)
                {
                    Distance[i] = Mathf.Abs(Center.transform.position.x - 75 - myObject[i].transform.position.x);
                }
                else
                {
                    Distance[i] = Mathf.Abs(Center.transform.position.x + 75 - myObject[i].transform.position.x);
                }
            }
        }

        float minDistance = Mathf.Min(Distance);

        for (int j=0; j<myObject.Length; ++j)
        {
            // On a tie the later index wins, since each match overwrites minImgNum.
            if (minDistance == Distance[j])
            {
                minImgNum = j;
            }
        }

        if (!Dragging)
        {
            LerpToCenter(minImgNum * -ImgDistance);

            if (minImgNum == 0)
            {
                FirstDotImage.sprite = OnImageDot;
                SecondDotImage.sprite = offImageDot;
            }
            else if (minImgNum == 1)
            {
                FirstDotImage.sprite = offImageDot;
                SecondDotImage.sprite = OnImageDot;
            }
        }
    }

}
