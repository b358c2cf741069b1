/*
 * Holds a reference to a sprite renderer and has no behaviour.
 */
using UnityEngine;

public class UselessMonsterSpriteShifter : MonoBehaviour
{
    public SpriteRenderer monsterHead;
}
