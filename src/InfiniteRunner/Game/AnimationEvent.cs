/*
 * AnimationComplete starts GUIManager's InGameMissionPanelHidden coroutine, running on this
 * component.
 */
using UnityEngine;
using InfiniteRunner.Game;
namespace InfiniteRunner.Game
{
    public class AnimationEvent : MonoBehaviour
    {
        public void AnimationComplete()
        {
            StartCoroutine(GUIManager.instance.InGameMissionPanelHidden());
        }
    }
}
