/*
 * Once the level is complete, unlocks one item the first time this level is finished and shows the
 * new-item badge. It then eases the badge color toward black or white each frame, following
 * GameController.lerpToSelectedSide. Progress is kept in the PlayerPrefs keys "ThisLevel" plus
 * playerPrefNumber and "UnlockButton" plus an index from 0 to 21.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoCharacterUnlock : MonoBehaviour
{
    public int playerPrefNumber;

    public GameObject newItemUnlocked;
    public Color blackColor;
    public Color whiteColor;
    public float colorLerpSpeed;

    // Start is called before the first frame update
    void Start()
    {
        newItemUnlocked.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(TimerController.isLevelComplete)
        {
            if(PlayerPrefs.GetInt("ThisLevel" + playerPrefNumber, 0) == 0)
            {
                // Starts at a random slot and steps forward with wraparound past unlocked slots,
                // checking at most 22. For example, a start of 20 with slots 20 and 21 unlocked
                // lands on 0. If all 22 are unlocked, the loop ends on its starting slot, the
                // badge stays hidden and SetInt rewrites 1.
                int i = Random.Range(0, 22);
                for (int j = 0; j < 22 && PlayerPrefs.GetInt("UnlockButton" + i, 0) == 1; j++)
                {
                    i = (i + 1) % 22;
                }
                newItemUnlocked.SetActive(PlayerPrefs.GetInt("UnlockButton" + i, 0) == 0);
                PlayerPrefs.SetInt("UnlockButton" + i, 1);
                // Marking the level done keeps the unlock from running again on later frames or
                // replays.
                PlayerPrefs.SetInt("ThisLevel" + playerPrefNumber, 1);
            }

            if (GameController.lerpToSelectedSide)
            {
                newItemUnlocked.GetComponent<Image>().color = Color.Lerp(newItemUnlocked.GetComponent<Image>().color, blackColor, colorLerpSpeed * Time.deltaTime);
            }
            else
            {
                newItemUnlocked.GetComponent<Image>().color = Color.Lerp(newItemUnlocked.GetComponent<Image>().color, whiteColor, colorLerpSpeed * Time.deltaTime);
            }
        }
        
    }
}
