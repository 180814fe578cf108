/*
 * Snaps a horizontally scrolling UI panel so that one image sits at a set spot, and lights one of
 * three page dots to match. On start, the page is picked from the saved "LevelUnlock" count, and
 * the panel eases toward it each frame while OneTime stays set. StartDrag clears OneTime. From
 * then on, each frame ObjectMove finds the image nearest Center and, once dragging ends, eases the
 * panel to that image.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderController : MonoBehaviour
{
	public Image[] Images;
	public float[] Distance;
	public bool Dragging;
	public bool right;
	public RectTransform MainPanel;
	public RectTransform Center;
	private int ImgDistance;
	private int minImgNum;
	public int ScrollSpeed;
	public Image FirstDotImage;
	public Image SecondDotImage;
	public Image ThirdDotImage;
	public Sprite OnImageDot;
	public Sprite offImageDot;
	public bool OneTime;
	void Start()
	{
		Distance = new float[Images.Length];

    	// Spacing comes from the first two images, so at least two are needed. With images at x 0
    	// and 600, the spacing is 600.
    	ImgDistance = (int)System.Math.Abs(Images[1].GetComponent<RectTransform>().anchoredPosition.x - Images[0].GetComponent<RectTransform>().anchoredPosition.x);
		LevelPanelStartSetting();

	}
     public void LevelPanelStartSetting()
    {
        // Up to 10 unlocked gives page 0, 11 to 20 gives page 1, and above 20 gives page 2. A
        // missing key reads as 0, which gives page 0.
        if (PlayerPrefs.GetInt("LevelUnlock") <= 10)
        {
            OneTime = true;
            minImgNum = 0;
        }
        if (PlayerPrefs.GetInt("LevelUnlock") > 10 && PlayerPrefs.GetInt("LevelUnlock") <= 20)
        {
            minImgNum = 1;
            OneTime = true;
        }
        else if (PlayerPrefs.GetInt("LevelUnlock") > 20)
        {
            minImgNum = 2;
            OneTime = true;
        }

        if (minImgNum == 0)
        {
			FirstDotImage.sprite = OnImageDot;
			SecondDotImage.sprite = offImageDot;
			ThirdDotImage.sprite = offImageDot;
        }
        if (minImgNum == 1)
        {
            FirstDotImage.sprite = offImageDot;
			SecondDotImage.sprite = OnImageDot;
			ThirdDotImage.sprite = offImageDot;
        }
        if (minImgNum == 2)
        {
            FirstDotImage.sprite = offImageDot;
			SecondDotImage.sprite = offImageDot;
			ThirdDotImage.sprite = OnImageDot;
        }
    }
	void Update()
	{
		if(OneTime)
        {
			// The target is minus page times spacing, so page 2 with spacing 600 aims for -1200.
			LerpToCenter(minImgNum * -ImgDistance);
        }
        else
        {
		  ObjectMove(Images);
        }
	}

	void LerpToCenter(int pos)
	{

		// Each frame covers a fraction of the remaining gap, so the panel slows as it nears the
		// target. A factor above 1 jumps straight to the target.
		float newX = Mathf.Lerp(MainPanel.anchoredPosition.x, pos, Time.deltaTime * ScrollSpeed);
		Vector2 NewPos = new Vector2(newX, MainPanel.anchoredPosition.y);
		MainPanel.anchoredPosition = NewPos;
	}
	public void GunSelectbuttonFnc()
    {
		
    }

	public void StartDrag()
	{

		Dragging = true;
		OneTime = false;

	}
	public void EndDrag()
	{

		Dragging = false;

	}
	public void ObjectMove(Image[] myObject)
	{
		int imgCount = myObject.Length;
		for (int i = 0; i < imgCount; i++)
		{
			// While dragging, Distance keeps its last values.
			if (!Dragging)
			{
				if (right)
				{
					Distance[i] = Mathf.Abs((Center.transform.position.x - 75) - myObject[i].transform.position.x);
				
				}
				else
				{
					Distance[i] = Mathf.Abs((Center.transform.position.x + 75) - myObject[i].transform.position.x);
				
				}
			}
			
		}

		float minDistance = Mathf.Min(Distance);
		for (int a = 0; a < imgCount; a++)
		{

			// On ties, the last matching index wins.
			if (minDistance == Distance[a])
			{

				minImgNum = a;
			}
		}
		
		if (!Dragging)
		{
			LerpToCenter(minImgNum * -ImgDistance);

			if (minImgNum == 0)
			{
				FirstDotImage.sprite = OnImageDot;
			    SecondDotImage.sprite = offImageDot;
			    ThirdDotImage.sprite = offImageDot;
			}
			if (minImgNum == 1)
			{
				FirstDotImage.sprite = offImageDot;
			    SecondDotImage.sprite = OnImageDot;
			    ThirdDotImage.sprite = offImageDot;
			}
			if (minImgNum == 2)
			{
				FirstDotImage.sprite = offImageDot;
			    SecondDotImage.sprite = offImageDot;
			    ThirdDotImage.sprite = OnImageDot;
			}
		}
		
	}
}
