/*
 * Base for slanted slots: InitImage does nothing until a subclass overrides it, and InitAni plays
 * fl_disable when unlocked and fl_wait otherwise.
 */
using UnityEngine;

namespace DraVending
{
    public class SlantedUiItem : MonoBehaviour
    {
        public UIPlayable UIPlayable;
        public GameObject Cursor;
        public CanvasGroup CharaCanvasGroup;
        
        public virtual void InitImage(UiData data)
        {
        }

        public virtual void InitAni(bool isUnlock)
        {
            if (isUnlock)
            {
                UIPlayable.Play("fl_disable");
            }
            else
            {
                UIPlayable.Play("fl_wait");
            }
        }
    }
}
