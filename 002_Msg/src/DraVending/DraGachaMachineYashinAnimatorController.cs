/*
 * Drives the machine animation by firing Animator triggers for idle, shake and looping shake, with
 * optional debug logging. Only the shake step also plays a sound effect.
 */
using UnityEngine;

namespace DraVending
{
    public class DraGachaMachineYashinAnimatorController : MonoBehaviour
    {
        //是否顯示Log
        public bool isShowLog;

        //封裝過的動畫
        public Animator Animator;

        //待機
        public void OnIdle()
        {
            if(isShowLog)
                Debug.Log("【Gacha】 Idle = ");

            Animator.SetTrigger("Idle");
        }

        //抽動
        public void OnShake()
        {
            if (isShowLog)
                Debug.Log("【Gacha】 Shake = ");

            Animator.SetTrigger("Shake");
            // The sound is tied to the one-shot shake, so firing the loop trigger stays silent.
            AudioSystem.PlaySe("DRA_SE_205");
        }

        //抽動迴圈
        public void OnShakeLoop() {
            if (isShowLog)
                Debug.Log("【Yasine】 ShakeLoop = ");

            Animator.SetTrigger("ShakeLoop");
        }
    }
}
