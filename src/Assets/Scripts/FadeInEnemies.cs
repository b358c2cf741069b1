using UnityEngine;

public class FadeInEnemies : MonoBehaviour
{
    public Transform levelSetupTransform;
    public float lerpSpeed;

    private bool lerpLevelSetup;
    // Start is called before the first frame update
    void Start()
    {
        // Hidden at zero scale until the game starts.
        levelSetupTransform.localScale = Vector3.zero;
        lerpLevelSetup = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(GameController.hasGameStarted && lerpLevelSetup)
        {
            levelSetupTransform.localScale = Vector3.Lerp(levelSetupTransform.localScale, new Vector3(1f, 1f, 1f), lerpSpeed * Time.deltaTime);

            // Vector3 == is approximate (within 1e-5), so the lerp ends once close enough and the
            // flag stays false from then on.
            if(levelSetupTransform.localScale == new Vector3(1f, 1f, 1f))
            {
                lerpLevelSetup = false;
            }
        }
    }
}
