// Stand-in for the SPUM character kit's unit component: it keeps the index of the animation that
// plays; no sprite is drawn here.
using UnityEngine;

public class SPUM_Prefabs : MonoBehaviour
{
    public int PlayingAnimation { get; private set; }

    public void PlayAnimation(int index)
    {
        PlayingAnimation = index;
    }
}
