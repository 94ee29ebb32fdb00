/*
 * Animates a map tile's sprite through a list of frames, each with a duration in milliseconds. The
 * tile registers with TileAnimationCenter when the main camera renders it and unregisters when
 * another camera does; while registered, the center drives its frame.
 */
using System.Linq;
using UnityEngine;

public class TileAnimation : MonoBehaviour
{
    public bool allowToPlayAnimatiom = false;
    public int lastPlayIndex = 0;
    public int spriteKey = 0;
    public SpriteRenderer spriteRender;
    public MapImageData.SpriteAnimationInfo[] spriteAnimationInfo;
    public bool isInit = false;

    public Camera mainCamera;

    public bool isAnimation = false;
    public float timePass = 0;

	public void Awake()
	{
        mainCamera = DRAGameMaster.Instance.mainCamera;
        spriteRender = GetComponent<SpriteRenderer>();
        // The last ':'-separated part of the sprite name must parse as an integer. Tiles with the
        // same key share one frame index in the center.
        spriteKey = int.Parse(spriteRender.sprite.name.Split(':').Last());
	}

    public void SetAnimationInfoAndPlay(MapImageData.SpriteAnimationInfo[] newSpriteAnimationInfo)
    {
        // This only stores the frames; the tile starts animating once the main camera renders it.
        spriteAnimationInfo = newSpriteAnimationInfo;
        lastPlayIndex = 0;
        isInit = true;
    }

    public void PlayNextSprite()
    {
        // Wraps back to the first frame; with 4 frames, index 3 goes to 0.
        lastPlayIndex ++;
        if (lastPlayIndex >= spriteAnimationInfo.Length)
        {
            lastPlayIndex = 0;
        }
        spriteRender.sprite = spriteAnimationInfo[lastPlayIndex].tileSprite;
    }

    public void UpdateSpriteByTargetPlayIndex(int playIndex)
    {
        if (lastPlayIndex != playIndex)
        {
            // A shared index beyond this tile's own frames wraps to 0, which covers tiles that
            // share a key but have fewer frames.
            if (playIndex >= spriteAnimationInfo.Length)
            {
                playIndex = 0;
            }
            lastPlayIndex = playIndex;
            spriteRender.sprite = spriteAnimationInfo[lastPlayIndex].tileSprite;
        }
       
    }

    public void UpdateSpriteByPlayIndex()
    {
        spriteRender.sprite = spriteAnimationInfo[lastPlayIndex].tileSprite;
    }

    public float currentDuration()
    {
        // A duration of 250 becomes 0.25 seconds.
        return spriteAnimationInfo[lastPlayIndex].duration / 1000f;
    }

    private void OnWillRenderObject()
    {
        timePass += Time.deltaTime;
        if (timePass > 0.1f)
        {
            timePass = 0;
        }

        if (Camera.current.GetInstanceID() == mainCamera.GetInstanceID())
        {
            if (isInit && !isAnimation)
            {
                isAnimation = true;
                TileAnimationCenter.Instance.InputTarget(this, true);
            }
        }
        else
        {
            if (isAnimation)
            {
                isAnimation = false;
                TileAnimationCenter.Instance.RemoveTarget(this, true);
            }
        }
    }
}
