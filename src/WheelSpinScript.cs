/*
 * Runs a prize wheel. Spin starts a constant spin and schedules Stop after randSec seconds. Stop
 * makes Update slow the wheel until its angular velocity reaches zero, and then Halt runs one
 * second later. Halt shows the prize panel and a message chosen from arrowSlice. Its claim button
 * then adds that prize to the TotalCoins, TotalGems or TotalPotions PlayerPrefs counts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WheelSpinScript : MonoBehaviour
{
     /// <summary>
     /// The slice under the pointer, 1 to 8. Update writes it while isStarted is true, and both
     /// prize switches read it.
     /// </summary>
     [HideInInspector]
     public int arrowSlice = 1;


     /// <summary>
     /// Clears when Spin runs and is set when Halt finishes, so it is true only while a halted
     /// result is on screen.
     /// </summary>
     Rigidbody2D rbWheel;
     /// <summary>
     /// While true, Update holds the wheel at -200 degrees per second. Stop clears it.
     /// </summary>
     bool startSpin = false;
     /// <summary>
     /// While true, Update slows the wheel toward zero. It is cleared once the velocity is no
     /// longer negative.
     /// </summary>
     private bool stopSpin = false;
     /// <summary>
     /// Set by Spin and never cleared here, so slice highlighting keeps updating after the wheel
     /// halts.
     /// </summary>
     private bool isStarted;
     [HideInInspector]
     public bool HaltCalled = false;
     GameObject pointer;
     [Tooltip("this hold the Complete pnl after wheel is stop")]
     //the game object which represent the SpinAndWin pannel
     public GameObject SpinWin;
     [Tooltip("this hold the value of sprites of wheel")]
     public GameObject[] sliceArray;
     [Tooltip("yellow slice is when pointe on the slice and blue when wheel is stop or pointer is not on that slice")]
     public Sprite yellowSlice;
     [Tooltip("yellow slice is when pointe on the slice and blue when wheel is stop or pointer is not on that slice")]
     public Sprite blueSlice;

    /// <summary>
    /// Random.Range with int arguments returns 5, 6 or 7. It is drawn once in Start, so every spin
    /// in a scene uses the same delay.
    /// </summary>
    private float randSec;
    private int oldSlice;

    //this is Textfeilds which show the claim msg
    public Text claimTxt;
    public Text TotalCoinText;
    public Text TotalGemsText;
    public Text TotalPotionsText;


    void Start()
    {
        arrowSlice = 1;
        // Example: a draw of 6 means Stop runs six seconds after each Spin.
        randSec = UnityEngine.Random.Range(5, 8);
        pointer = GameObject.Find("Pointer");
        rbWheel = this.gameObject.GetComponent<Rigidbody2D>();
        TotalCoinText.text = "Total Coins" +  PlayerPrefs.GetInt("TotalCoins");
        TotalPotionsText.text = "Total Potions" + PlayerPrefs.GetInt("TotalPotions");
        TotalGemsText.text = "Total Gems" + PlayerPrefs.GetInt("TotalGems");
    }

    void Update()
    {
        if (isStarted)
        {
            // Slice 1 is under the pointer at rotation 0; slices of 45 degrees are numbered clockwise.
            arrowSlice = (int)((transform.eulerAngles.z + 22.5f) % 360 / 45) + 1;
            sliceArray[arrowSlice-1].GetComponent<SpriteRenderer>().sprite = yellowSlice;
            // The sprite at index oldSlice is set back to blue. That index is arrowSlice, wrapping
            // 8 to 0, which is the array entry after the highlighted one.
            if (arrowSlice == 8)
            {
                 oldSlice = 0;}
            else
            {
                 oldSlice = arrowSlice;
            }
            sliceArray[oldSlice].GetComponent<SpriteRenderer>().sprite = blueSlice;

        }


        if (startSpin == true)
        {
             rbWheel.angularVelocity = -200;
        }
        else if(stopSpin == true)
        {
            print("stop");
            if (rbWheel.angularVelocity < 0)
            {
                // Adds 0.5 each frame, so slowing from -200 takes 400 frames. How long that lasts
                // depends on the frame rate.
                rbWheel.angularVelocity += .5f;
            }
            else
            {
                // Gives a small positive velocity for the one second before Halt zeroes it.
                // Clearing stopSpin keeps this branch from running again.
                rbWheel.angularVelocity = 10;
                // Invoke looks the method up by its name as a string, so renaming Halt or Stop
                // breaks these calls without any compile error.
                Invoke("Halt", 1);
                stopSpin = false;
            }
        }
    }
    private void Halt()
    {
        rbWheel.angularVelocity = 0;
        pointer.GetComponent<Rigidbody2D>().angularVelocity = 0;
        HaltCalled = true;
        SpinWin.SetActive(true);
        ClaimTextShowFnc();
    }
    //this starts the wheel and schedules the stop after a random time
    public void Spin()
    {
        HaltCalled = false;
        isStarted = true;
        startSpin = true;
        // Stop can also be called directly. The scheduled call will still run later.
        Invoke("Stop",randSec);
        print(randSec + "random");
    }
    //this function will call the after few min or when you click window button
    public void Stop()
    {
        print("StopCall");
        startSpin = false;
        stopSpin = true;
    }
    //this will show the claim msg when wheel stop
    private void ClaimTextShowFnc()
    {
        // The prize in each case must match the one ClaimButtonFnc grants for the same slice.
        switch (arrowSlice)
        {

            case 1:
                claimTxt.text = "You've won 50 Coins. Claim it. Its all yours";
                break;
            case 2:
                claimTxt.text = "You've won 2 Gems . Claim it. Its all yours";
                break;
            case 3:
                claimTxt.text = "You've won 100 Coins. Claim it. Its all yours";
                break;
            case 4:
                claimTxt.text = "You've won 3 Gems . Claim it. Its all yours";
                break;
            case 5:
                claimTxt.text = "You've won 200 Coins. Claim it. Its all yours";
                break;
            case 6:
                claimTxt.text = "You've won 1 Potion. Claim it. Its all yours";
                break;
            case 7:
                claimTxt.text = "You've won 5 Gems . Claim it. Its all yours";
                break;
            case 8:
                claimTxt.text = "You've won 300 Coins. Claim it. Its all yours";
                break;

        }
    }
    //this function will call when clicked on the claim window button
    public void ClaimButtonFnc()
    {
        switch (arrowSlice)
        {

            case 1:
                AddCoins(50);
                break;
            case 2:
                AddGems(2);
                break;
            case 3:
                AddCoins(100);
                break;
            case 4:
                AddGems(3);
                break;
            case 5:
                AddCoins(200);
                break;
            case 6:
                AddPotions(1);
                break;
            case 7:
                AddGems(5);
                break;
            case 8:
                AddCoins(300);
                break;

        }
    }
    void AddCoins(int coins)
    {
        // Reads the stored total, adds the prize and writes it back. A key that does not exist yet
        // reads as 0.
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + coins);
        TotalCoinText.text = "Total Coins" + PlayerPrefs.GetInt("TotalCoins");
    }
    void AddPotions(int potions)
    {
        PlayerPrefs.SetInt("TotalPotions", PlayerPrefs.GetInt("TotalPotions") + potions);
        TotalPotionsText.text = "Total Potions" + PlayerPrefs.GetInt("TotalPotions");
    }
    void AddGems(int gems)
    {
        PlayerPrefs.SetInt("TotalGems", PlayerPrefs.GetInt("TotalGems") + gems);
        TotalGemsText.text = "Total Gems" + PlayerPrefs.GetInt("TotalGems");
    }
}
